/*
 * Pops up a notice that a user wants to be friends and offers accept and refuse buttons for the
 * request in RequestID. Both buttons send acceptFriendshipRequest with that id and a fixed second
 * argument, 2 for accept and 0 for refuse, and then close the notice. If neither is clicked, the
 * notice closes itself 10 seconds after registration.
 */
using PureMVC.Interfaces;
using com.avalon.entity;
using UnityEngine;
using UnityEngine.UI;
using Transform = UnityEngine.Transform;               

namespace com.avalon.mediator.dialog
{
    public class FriendRequestNoticeDialogMediator : AvalonAppMediator
    {
        #region UI
        public Text message;
        public Button BtnAccept;
        public Button BtnRefuse;
        #endregion

        #region Property
        public int RequestID { get; set; }

        public string Nickname { get; set; }
        #endregion

        public override void OnRegister()
        {
            Invoke("close", 10);

            BtnAccept.onClick.AddListener(() => {
                RetrieveProxy().acceptFriendshipRequest(RequestID, 2);
                close();
            });

            BtnRefuse.onClick.AddListener(() => {
                RetrieveProxy().acceptFriendshipRequest(RequestID, 0);
                close();
            });
        }

        public void show()
        {
            // Nickname must be set before show is called, since it is formatted straight into the
            // message.
            message.text = string.Format("{0}请求加你好友", Nickname);
        }

        private void close()
        {
            gameRoomScene.DialogManager.removeDialog(gameObject);
        }
    }
}
