/*
 * Shows one league room and joins it on click. show fills the name and description, maps Level to
 * a label, and wires the button to joinRoom by Id with an empty string as the second argument. The
 * click then shows the freeze dialog.
 */
using com.avalon.entity;
using com.avalon.gameRoomScene;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class LeagueRoomItem : AvalonAppMediator
    {
        public Text TxtName;

        public Text TxtDes;

        public Text TxtLevel;

        public Button BtnSend;
        public RoomItem RoomItem { get; set; }
        public void show()
        {
            TxtName.text = RoomItem.Name;
            TxtDes.text = RoomItem.Des;
            // Only levels 1 to 3 have labels; any other level leaves TxtLevel as it was.
            switch (RoomItem.Level)
            {
                case 1:
                    TxtLevel.text = "初级房";
                    break;
                case 2:
                    TxtLevel.text = "中级房";
                    break;
                case 3:
                    TxtLevel.text = "高级房";
                    break;
            }
            BtnSend.onClick.AddListener(OnClickBtnSend);
        }

        private void OnClickBtnSend()
        {
            RetrieveProxy().joinRoom(RoomItem.Id, "");
            DialogManager.showFreezeDialog();
        }
    }



}
