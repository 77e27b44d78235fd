/*
 * Shows the account's current nickname and, on submit, sends a non-empty replacement to
 * AvalonProxy and closes the dialog. The close and background buttons dismiss it without sending
 * anything.
 */
using com.avalon.entity;
using UnityEngine;
using PureMVC.Patterns;
using UnityEngine.UI;
using com.avalon.constant;
using com.avalon.gameRoomScene;
using com.avalon.proxy;
using com.game.pureMVC;
using PureMVC.Interfaces;

namespace com.avalon.mediator.dialog
{
	public class ModifyNameDialogMediator :AvalonAppMediator 
	{
		public Button CloseButton;
		public Button BgButton;
		public Button submitButton; 
		public InputField InputFieldNickname;
		public Text PlaceHolder;

		public override void OnRegister ()
		{
			// The account is read once at registration, so both the placeholder and the editable
			// text start as the stored nickname.
			Account account = App.getAccount (getAppId ());
		    PlaceHolder.text = account.Nickname;
			InputFieldNickname.text = account.Nickname;

			CloseButton.onClick.AddListener(onCloseButtonClick);
			BgButton.onClick.AddListener(onCloseButtonClick);

		    submitButton.onClick.AddListener(() =>
		    {
		        // An empty field returns without closing, so the dialog stays up; an unchanged
		        // nickname is still sent.
		        if ( InputFieldNickname.text.Length <= 0)
		        {
		            return;
		        }
		        (FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy).changeNickname(InputFieldNickname.text);
		        DialogManager.removeDialog(this.gameObject);
		    });
		}

        private void onCloseButtonClick()
        {
            DialogManager.removeDialog(this.gameObject);
		}
	}
}
