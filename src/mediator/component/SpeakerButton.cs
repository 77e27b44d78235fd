/*
 * Toggles a speaker button between two looks so that exactly one of SelectImage or DeselectImage
 * is shown. It starts in the deselected look when registered.
 */
using com.avalon.utils;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class SpeakerButton : AvalonAppMediator
    {
        public Image SelectImage;
        public Image DeselectImage;

        public override void OnRegister()
        {
            Deselect();
        }

        public void Select()
        {
            SelectImage.gameObject.SetActive(true);
            DeselectImage.gameObject.SetActive(false);
        }

        public void Deselect()
        {
            SelectImage.gameObject.SetActive(false);
            DeselectImage.gameObject.SetActive(true);
        }
    }
}
