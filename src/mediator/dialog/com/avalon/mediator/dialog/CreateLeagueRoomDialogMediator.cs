/*
 * Collects a name, description, optional password and level for a new club room, sends them to the
 * proxy and closes. The background and close buttons dismiss the dialog without sending a request.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using UnityEngine;
using UnityEngine.UI;
using WebSocketSharp;

namespace com.avalon.mediator.dialog.com.avalon.mediator.dialog
{
    public class CreateLeagueRoomDialogMediator : AvalonAppMediator
    {
        public Button CloseButton;
        public Button BgButton;
        public Button BtnCreate;
        public InputField InputFieldName;
        public InputField InputFieldDes;
        public InputField InputFieldPwd;
        public Dropdown DropdownLevel;
        public Text TxtCreateCost;

        public override void OnRegister()
        {
            CloseButton.onClick.AddListener(onCloseButtonClick);
            BgButton.onClick.AddListener(onCloseButtonClick);
            BtnCreate.onClick.AddListener(OnClickCreateBtn);
            // The configured fee is shown as the prefix of the button label.
            TxtCreateCost.text = Config.CreateRoomFee + "创建";
        }

        private void OnClickCreateBtn()
        {
            // Only emptiness is checked here. An empty name or description shows a hint and keeps
            // the dialog open.
            if (InputFieldName.text.IsNullOrEmpty())
            {
                DialogManager.HintInfo("房间名称必须在1-10个字符");
                return;
            }
            if (InputFieldDes.text.IsNullOrEmpty())
            {
                DialogManager.HintInfo("房间描述必须在1-20个字符");
                return;
            }

            // The dropdown index is made 1-based, so the first option sends level 1. The password
            // may be empty.
            RetrieveProxy().CreateRoom(InputFieldName.text,InputFieldDes.text,InputFieldPwd.text, DropdownLevel.value+1);
            DialogManager.removeDialog(gameObject);
        }


        private void onCloseButtonClick()
        {
            DialogManager.removeDialog(gameObject);
        }
    }
}
