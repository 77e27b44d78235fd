/*
 * Asks the player to agree or not and sends the answer to the proxy: yes sends 1 and no sends 2,
 * and either button then removes the dialog. Msg must be set before show, which copies it into the
 * text.
 */
using com.avalon.constant;
using com.avalon.proxy;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{
    public class AgreeAssassinateDialogMediator : AvalonAppMediator
    {
        public Button yesButton;
        public Button noButton;
        public Text message;
        private string msg;
        
        public override void OnRegister()
        {
            this.yesButton.onClick.AddListener(onYesButtonClick);
            this.noButton.onClick.AddListener(onNoButtonClick);
        }
        
        /// <summary>
        /// Plain storage; the on-screen text only changes when show is called.
        /// </summary>
        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }
        
        public void show()
        {
            this.message.text = msg;
        }
        
        private void onYesButtonClick()
        {
            (FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy).agreeAssassinate(1);
            gameRoomScene.DialogManager.removeDialog(gameObject);
        }
        private void onNoButtonClick()
        {
            (FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy).agreeAssassinate(2);
            gameObject.SetActive(false);
            gameRoomScene.DialogManager.removeDialog(gameObject);
        }
    }
}
