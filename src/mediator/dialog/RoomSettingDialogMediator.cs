/*
 * Shows the current room's settings and lets a qualifying league member edit them. show() fills
 * the fields from the room and either enables the OK button or locks the inputs. OK validates the
 * name, writes the values into the room object and sends them through the proxy.
 */
using UnityEngine.UI;
using UnityEngine;
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.gameRoomScene;

namespace com.avalon.mediator.dialog
{
	using proxy;


	public class RoomSettingDialogMediator : AvalonAppMediator 
	{
		public Button CloseButton;
		public Button BgButton;
		public Button OkButton;

	    public InputField InputFieldName;
	    public InputField InputFieldPwd;
	    public InputField InputFieldDes;
	    public Dropdown DropdownLevel;


		public override void OnRegister ()
		{
			CloseButton.onClick.AddListener(onCloseButtonClick);
			BgButton.onClick.AddListener(onCloseButtonClick);

			OkButton.onClick.AddListener(OnClickOkButton);
		}

	    public void show()
		{
			Room room=App.getRoom (getAppId ());
			InputFieldName.text = room.Name;
			InputFieldPwd.text = room.Pwd;
			InputFieldDes.text = room.Des;
			// The room level is one-based and the dropdown index zero-based, so level 1 selects
			// index 0.
			DropdownLevel.value = room.Level - 1;

		    Account account = App.getAccount(getAppId());
            //是可以修改裡面設置的
            if (account.LeagueId==room.League && account.leagueLevel==LeagueLevel.level5 && room.Type==RoomType.LEAGUE)
            {
                // Editing is allowed only for a league room of the account's own league when the
                // account is at level5. In every other case the inputs become read-only and OK
                // keeps its prefab state.
                OkButton.gameObject.SetActive(true);
            }else
            {
                InputFieldName.interactable = false;
                InputFieldPwd.interactable = false;
                InputFieldDes.interactable = false;
                DropdownLevel.interactable = false;
            }
            
		}

		private void OnClickOkButton()
		{
		    // The name must be 1 to 10 characters, counted in UTF-16 units. An 11-character name
		    // shows the hint and keeps the dialog open.
		    if (InputFieldName.text.Length<1 || InputFieldName.text.Length>10)
		    {
		        DialogManager.HintInfo("房间名称必须在1-10个字符");
		        return;
		    }

		    // The shared room object is changed before the proxy call, so local state holds the
		    // new values whatever the server replies.
		    Room room = App.getRoom(getAppId());
			room.Name = InputFieldName.text;
			room.Pwd = InputFieldPwd.text;
			room.Des = InputFieldDes.text;
			room.Level = DropdownLevel.value+1;

			(RetrieveProxy()).updateRoomInfo(room.Name,room.Des,room.Id,room.Pwd,room.Level);
			onCloseButtonClick ();
		}

		private void onCloseButtonClick()
		{
			DialogManager.removeDialog (this.gameObject);
		}
	}
}
