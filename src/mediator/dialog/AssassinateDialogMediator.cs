/*
 * Confirms an assassination target. index holds the zero-based seat and show prints it one-based.
 * Yes sends that index to the proxy before the dialog is removed, while no only removes the
 * dialog.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.proxy;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{
    public class AssassinateDialogMediator : AvalonAppMediator
    {
        public Button yesButton;
        public Button noButton;
        public Text message;
        
        /// <summary>
        /// Must be set before show and before yes is clicked; index 2 is shown as player 3.
        /// </summary>
        public int index;
        
        public override void OnRegister()
        {
            yesButton.onClick.AddListener(onYesButtonClick);
            noButton.onClick.AddListener(onNoButtonClick);
        }
        
        public void show()
        {
            this.message.text = $"确定要刺杀{index+1}号玩家吗？";
        }
        
        private void onYesButtonClick()
        {
            (FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy).assassinate(index);
            DialogManager.removeDialog(gameObject);
        }
        private void onNoButtonClick()
        {
            DialogManager.removeDialog(gameObject);
        }
    }
}
