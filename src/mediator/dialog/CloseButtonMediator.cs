/*
 * Removes its dialog when either the close button or the background button is clicked; both
 * buttons do the same thing.
 */
using com.avalon.gameRoomScene;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{
    public class CloseButtonMediator : AvalonAppMediator
    {
        public Button closeButton;
        public Button bgButton;
        public override void OnRegister()
        {
            closeButton.onClick.AddListener(() =>
            {
                DialogManager.removeDialog(this.gameObject);
            });
            bgButton.onClick.AddListener(() =>
            {
                DialogManager.removeDialog(this.gameObject);
            });
        }
    }
}
