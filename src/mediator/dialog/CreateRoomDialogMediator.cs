/*
 * Collects a room's name, description, level and password from the dialog and asks the app proxy
 * to create a temporary room. The close and background buttons only remove the dialog.
 */
using UnityEngine.UI;
using UnityEngine;
using com.avalon.constant;
using com.avalon.gameRoomScene;
using com.game.pureMVC;
using WebSocketSharp;

namespace com.avalon.mediator.dialog
{
	public class CreateRoomDialogMediator : AvalonAppMediator 
	{
		public Button CloseButton;
		public Button BgButton;
		public Button BtnCreate;

	    public InputField InputFieldName;
	    public InputField InputFieldPwd;
	    public InputField InputFieldDes;
	    public Dropdown DropdownLevel;


		public override void OnRegister ()
		{
		    CloseButton.onClick.AddListener(onCloseButtonClick);
		    BgButton.onClick.AddListener(onCloseButtonClick);
		    BtnCreate.onClick.AddListener(OnClickCreateBtn);
		}

	    private void OnClickCreateBtn()
	    {
		    // Only a null or empty name stops the request; the hint is shown and the dialog stays
		    // open.
		    if (InputFieldName.text.IsNullOrEmpty())
		    {
			    DialogManager.HintInfo("房间名称必须在1-10个字内");
				return;
		    }
		    // The dropdown index is zero-based but the level sent is one-based, so index 0 sends
		    // level 1 and index 2 sends level 3.
		    RetrieveProxy().CreateTempRoom(InputFieldName.text,InputFieldDes.text,DropdownLevel.value+1,InputFieldPwd.text);
		    DialogManager.removeDialog(this.gameObject);
		    DialogManager.showFreezeDialog();
	    }

	    private void onCloseButtonClick()
	    {
		    DialogManager.removeDialog(this.gameObject);
	    }
	}
}
