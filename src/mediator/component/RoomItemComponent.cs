/*
 * Renders one lobby room entry and handles the click that joins it. setVO stores the RoomItem and
 * draws it. UPDATE_ROOM_STATUS and NEW_MISSION_TO_LOBBY redraw the entry, and DESTROY_TEMP_ROOM
 * removes it, each only when the notification's int Body equals this room's Id. A click joins
 * directly when no password is needed; otherwise it opens a password dialog and passes it the
 * room.
 */
using System.Collections.Generic;
using com.game.pureMVC;
using com.avalon.entity;
using UnityEngine.UI;
using PureMVC.Interfaces;
using com.avalon.proxy;
using com.avalon.constant;
using com.avalon.gameRoomScene;
using com.avalon.mediator.dialog;

using UnityEngine;
using WebSocketSharp;

namespace com.avalon.mediator.component
{
    public class RoomItemComponent : AvalonAppMediator
    {
        public Text roomName;
        public Text roomDes;
        public Text playerCount;
        public Text status;
        public Button backgroud;

        private RoomItem _roomVo;

        public GameObject ImgLock;
        public GameObject ImgLeague;

        public override void OnRegister()
        {
            backgroud.onClick.AddListener(joinRoom);
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[(AvalonConstants.UPDATE_ROOM_STATUS)] = onUpdateRoomStatus;
            handlers[(AvalonConstants.NEW_MISSION_TO_LOBBY)] = onUpdateRoomStatus;
            handlers[(AvalonConstants.DESTROY_TEMP_ROOM)] = onDestroyRoom;
        }

        private void onDestroyRoom(INotification notification)
        {
            // The Body is unboxed as an int, so a notification carrying any other type throws
            // here.
            int id = (int)notification.Body;

            // _roomVo must already have been set by setVO before any of these notifications
            // arrive.
            if (_roomVo.Id == id)
            {
                Destroy(gameObject);
            }
        }

        private void onUpdateRoomStatus(INotification notification)
        {
            int id = (int)notification.Body;

            if (_roomVo.Id == id)
            {
                updateView();
            }
        }

        private void updateView()
        {
            // The title appends the maximum player count, so a room named Table with
            // MaxPlayerCount 7 reads Table(7人局).
            roomName.text = string.Format("{0}({1}人局)", _roomVo.Name, _roomVo.MaxPlayerCount);

            roomDes.text = _roomVo.Des;

            // A League above zero marks a league room; zero or less hides the league icon.
            if (_roomVo.League > 0)
            {
                ImgLeague.gameObject.SetActive(true);
            }else
            {
                ImgLeague.gameObject.SetActive(false);
            }

            // The lock icon shows whenever Pwd differs from the empty string.
            if(_roomVo.Pwd!="")
            {
                ImgLock.gameObject.SetActive(true);
            }else
            {
                ImgLock.gameObject.SetActive(false);
            }

            // State is an int compared against the RoomStates values. A state outside these cases
            // leaves status showing its previous text.
            switch (_roomVo.State)
            {
                case (int)RoomStates.WAITING:
                    status.text = "等待";
                    break;
                case (int)RoomStates.COUNTING:
                    status.text = "倒计时";
                    break;
                case (int)RoomStates.FIND_ROLE:
                    status.text = "仙女验人";
                    break;
                case (int)RoomStates.ON_MEETING:
                    status.text = "会议讨论";
                    break;
                case (int)RoomStates.VOTING:
                    status.text = "正在投票";
                    break;
                case (int)RoomStates.SELECTING:
                    status.text = "选择队员";
                    break;
                case (int)RoomStates.MVP_VOTING:
                    status.text = "MVP投票";
                    break;
                case (int)RoomStates.EXPEDTIONING:
                    status.text = "队伍出征";
                    break;
                case (int)RoomStates.ASSASINING:
                    status.text = "刺杀梅林";
                    break;
            }
            playerCount.text = _roomVo.PlayerCount.ToString();
        }

        private void joinRoom()
        {
            Account account = App.getAccount(getAppId());
            // The password is skipped when the room has no password or when the player is in the
            // room's league (a league room: league 0 is no league).
            if(_roomVo.Pwd.IsNullOrEmpty() || (_roomVo.League != 0 && account.LeagueId == _roomVo.League))
            {
                // The proxy is looked up by its type's full-name string.
                AvalonProxy proxy = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
                // An empty password is sent on this path.
                proxy.joinRoom(_roomVo.Id,"");
                DialogManager.showFreezeDialog();
            }
            else
            {
                PasswordDialogMediator passwordDialog = DialogManager.popupDialog("Prefabs/dialog/PasswordDialog").GetComponent<PasswordDialogMediator>();
                // The dialog receives the whole RoomItem rather than just its Id.
                passwordDialog.RoomItem = _roomVo;
            }


        }

        public void setVO(RoomItem roomVo)
        {
            _roomVo = roomVo;
            // setVO redraws immediately, so it can also be called again with a new RoomItem to
            // refresh the entry.
            updateView();
        }
    }
}
