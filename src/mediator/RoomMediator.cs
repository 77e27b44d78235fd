/*
 * Runs the in-game room scene. It pops the dialogs and plays the sounds that go with each game
 * notification, and it switches scenes on joining the lobby, joining a room or being logged in
 * elsewhere. On register it scales the seats to fit the screen, reopens through show() any dialog
 * the current room state still needs, and starts two repeating timers: a countdown sound check
 * every second and a time sync with the proxy every ten seconds. Most game handlers read Room and
 * Account from App by app id and branch on the account's player state. show() runs again when the
 * app resumes with a live connection.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using com.game.pureMVC;
using com.avalon.proxy;
using com.avalon.gameRoomScene;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.state;
using com.avalon.utils;
using com.avalon.mediator.dialog;
using UnityEngine.SceneManagement;

namespace com.avalon.mediator
{
    public class RoomMediator : AvalonAppMediator
    {
        public Image bg;
        public GameObject EntireRoomAnim;
        public GameObject Seats;

        public override void OnRegister()
        {
            int heightRes = Screen.height;
            int widthRes = Screen.width;
            // Height over width: 1920 / 1080 gives 1.78.
            float rate = (float)heightRes / widthRes;

            // On screens shorter than 16:9, such as 4:3 tablets, the seat layout is shrunk to 70 percent.
            if (rate <= 1.77f)
            {
                float v = 0.7f;
                Seats.transform.localScale = new Vector2(v, v);
            }

            // Restores a pending dialog on entering the scene mid-game, for example a vote this
            // account has not yet cast.
            show();

            SoundManager.GetInstance().StopBGM();

            // InvokeRepeating finds methods by name, so renaming playCountdown or synchronizeTime
            // stops these timers without any error. The countdown check runs at once, then every
            // second.
            InvokeRepeating("playCountdown", 0f, 1f);

            // The first sync runs after 10 seconds, then every 10 seconds.
            InvokeRepeating("synchronizeTime", 10f, 10f);
        }

        void playCountdown()
        {
            Room room = App.getRoom(getAppId());
            // Plays a tick during the last ten seconds, EventTime 10 down to 1. It plays nothing
            // at 0 or during the MVP vote. Example: EventTime 4 plays, EventTime 0 does not.
            if (room.GetState().Id() != AbsRoomState.MVP_VOTE && room.EventTime <= 10 && room.EventTime > 0)
            {
                SoundManager.GetInstance().playCountdown();
            }

        }

        void show()
        {
            Room room = App.getRoom(getAppId());

            Account acc = App.getAccount(getAppId());
            // Reopens the dialog for the room state when the account is in the matching player
            // state and IsAction is false. MVP_VOTE checks only IsAction. The other listed states,
            // and any unlisted one, open nothing.
            switch (room.GetState().Id())
            {
                case AbsRoomState.VOTE:
                    if (acc.GetState().Id() == AbsPlayerState.VOTE && !acc.IsAction)
                    {
                        DialogManager.popupDialog("Prefabs/dialog/voteDialog");
                    }
                    break;
                case AbsRoomState.EXPEDITION:
                    if (acc.GetState().Id() == AbsPlayerState.EXPEDITION && !acc.IsAction)
                    {
                        DialogManager.popupDialog("Prefabs/dialog/expeditionDialog");
                    }
                    break;
                case AbsRoomState.PREPARE:
                    if (acc.GetState().Id() == AbsPlayerState.WAITING_GAME && !acc.IsAction)
                    {
                        DialogManager.popupDialog("Prefabs/dialog/selectRoleDialog");
                    }
                    break;
                case AbsRoomState.MVP_VOTE:
                    if (!acc.IsAction)
                    {
                        DialogManager.popupDialog("Prefabs/dialog/GameOverNotificationDialog");
                    }
                    break;
                case AbsRoomState.FAIRY_CHECK:
                    break;
                case AbsRoomState.SPEAKING_IN_TURN:
                    break;
                case AbsRoomState.SELECT_TEAM:
                    break;
                case AbsRoomState.ASSASSINATE:
                    break;
            }
        }

        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
            handlers[AvalonConstants.JOIN_LOBBY] = new handler(onJoinLobby);
            handlers[AvalonConstants.GAME_PREPARED] = new handler(onGamePrepared);

            handlers[AvalonConstants.START_SPEAKING_IN_TURN] = new handler(onStartSpeakInGame);

            handlers[AvalonConstants.START_VOTE] = new handler(onStartVote);
            handlers[AvalonConstants.START_SELECT_TEAM] = new handler(onStartSelectTeam);

            handlers[AvalonConstants.START_EXPEDTION] = new handler(onStartExpedtion);

            handlers[AvalonConstants.STOP_VOTE] = new handler(onStopVote);
            handlers[AvalonConstants.STOP_EXPEDTION] = new handler(onStopExpedition);

            handlers[AvalonConstants.REQUEST_ASSASSINATE] = new handler(onRequestAssassinate);

            handlers[AvalonConstants.ON_GAME_START] = new handler(onGameStart);

            handlers[AvalonConstants.HINT_INFO] = new handler(onHintInfo);

            handlers[AvalonConstants.START_ASSASSINATE] = new handler(onStartAssassinate);

            handlers[AvalonConstants.ASSASSINATE] = new handler(onAssassinate);

            handlers[AvalonConstants.GAME_OVER] = new handler(onGameover);

            handlers[AvalonConstants.MY_ROLE_INFO] = new handler(onMyRoleInfo);

            handlers[AvalonConstants.STOP_MVP_VOTE] = new handler(onStopMvpVote);

            handlers[AvalonConstants.SPEAK_IN_GAME] = new handler(onStartSpeak);

            handlers[AvalonConstants.FAIRY_CHECK_START] = new handler(onStartCheck);

            handlers[AvalonConstants.FAIRY_CHECK_STOP] = new handler(onStopCheck);

            handlers[AvalonConstants.SPEAK_OVER_IN_GAME] = new handler(onStopSpeak);

            handlers[AvalonConstants.ON_GIVE_GIFT] = new handler(onGiveGift);

            handlers[AvalonConstants.REQUEST_FRIEND] = new handler(OnRequestFriend);

            handlers[AvalonConstants.OTHER_LOCATION_LOGIN] = new handler(OnOtherLocationLogin);

            handlers[AvalonConstants.JOIN_ROOM] = new handler(OnJoinRoom);

            //断网
            handlers[AvalonConstants.ON_DISCONNECTED] = new handler(OnDisconnected);

        }

        void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus == false)
            {
                // Resume path. With a live connection, show() rebuilds the dialogs. Otherwise the
                // disconnect dialog is shown.
                if (RetrieveProxy().isConnected())
                {
                    //重连成功后初始化对话框 
                    show();
                }
                else
                {
                    DialogManager.popupDialog("Prefabs/dialog/DisconnectedDialog");
                }
            }
        }
         

        //  NOTIFY DISCONNECTED
        void OnDisconnected(INotification notification)
        {
            DialogManager.popupDialog("Prefabs/dialog/DisconnectedDialog");
        }

        void OnJoinRoom(INotification notification)
        {
            //清除所有dialog
            DialogManager.clear();
            // Dialogs are cleared before the async scene load. The login and lobby switches use
            // the same order.
            SceneManager.LoadSceneAsync(SceneName.ROOM_SCENE);
        }

        void OnOtherLocationLogin(INotification notification)
        {

            //清除所有dialog
            DialogManager.clear();
            SceneManager.LoadSceneAsync(SceneName.LOGIN_SCENE);
        }

        /// <summary>
        /// 收到别人添加好友的通知
        /// </summary>
        /// <param name="notification"></param>
        void OnRequestFriend(INotification notification)
        {
            // The request id, not playerId, goes to RequestID. Together with the nickname, it is
            // set on the dialog mediator before show().
            GameEvent e = notification.Body as GameEvent;
            int playerId = e.getData<int>("playerId");
            int id = e.getData<int>("id");
            string nickname = e.getData<string>("nickname");
            FriendRequestNoticeDialogMediator m = DialogManager.popupDialog("Prefabs/dialog/FriendRequestNoticeDialog").GetComponent<FriendRequestNoticeDialogMediator>();
            m.RequestID = id;
            m.Nickname = nickname;
            m.show();
        }

        void onRequestAssassinate(INotification notification)
        {
            Player player = notification.Body as Player;
            // The player who made the request gets no prompt. Every other account sees it.
            if (App.getAccount(getAppId()).Id != player.Id)
            {
                var mediator = DialogManager.popupDialog("Prefabs/dialog/agreeAssassinateDialog").GetComponent<AgreeAssassinateDialogMediator>();
                // The player's Index is shown plus one. For example, Index 0 is passed as "1", the
                // only argument of message mes1027.
                mediator.Msg = MessageUtils.Instance().getMessage("mes1027", new string[] { (player.Index + 1).ToString() });
                mediator.show();
            }
        }

        void synchronizeTime()
        {
            RetrieveProxy().TimeSynchronize();
        }

        void onGiveGift(INotification notification)
        {
            // The gift is read from the event data under the key "gift".
            GiftVO vo = ((GameEvent)notification.Body).getData<GiftVO>("gift");
            // Only gifts of type 3 play a room-wide animation on EntireRoomAnim. Other types do
            // nothing here.
            if (vo.Type == 3)
            {
                CommonMediatorMethods.ShowAnimation(vo, EntireRoomAnim);
            }
        }

        void onStartSelectTeam(INotification notification)
        {
            Account acc = App.getAccount(getAppId());
            // Compares the current team leader's index with this account's index. Only the leader
            // gets the sound and the hint.
            if (App.getRoom(getAppId()).getCurrentMission().getCurrentTeam().Leader == acc.Index)
            {
                SoundManager.GetInstance().playSelectTeam();
                DialogManager.HintInfo("你是本次队长，请选择本队出征队员。");
            }
        }

        void onGameStart(INotification notification)
        {
            DialogManager.removeAllDialog();
        }

        void onStartSpeak(INotification notification)
        {
        }

        void onStartCheck(INotification notification)
        {
            // Shows the fairy dialog after a 3-second delay. Invoke finds showFairyNotification by
            // name, so the method name must stay as it is.
            Invoke("showFairyNotification", 3f);
        }

        void onStopCheck(INotification notification)
        {
            SoundManager.GetInstance().playStopCheck();
        }

        /// <summary>
        /// 仙女验人
        /// fairy_notification
        /// </summary>
        void showFairyNotification()
        {
            DialogManager.popupDialog("Prefabs/dialog/fairyNotificationDialog");

            SoundManager.GetInstance().playMagic();
        }

        void onStopSpeak(INotification notification)
        {
        }

        void onMyRoleInfo(INotification notification)
        {
            SoundManager.GetInstance().playShowRole();
            DialogManager.popupDialog("Prefabs/dialog/showMyRoleDialog");
        }

        void onStopMvpVote(INotification notification)
        {
            // The body is unboxed as an int player index. Values below 0 open no dialog and play
            // no sound.
            int index = (int)notification.Body;
            if (index > -1)
            {
                MVPVoteResultDialog dialog = DialogManager.popupDialog("Prefabs/dialog/MVPVoteResultDialog").GetComponent<MVPVoteResultDialog>();
                Room room = App.getRoom(getAppId());
                // Finds the MVP among the room's present players by index, before show() displays
                // the dialog.
                dialog.mvp = room.findPlayerFromPresentByIndex(index);
                dialog.show();
                SoundManager.GetInstance().playMVP();
            }
        }

        void onStartAssassinate(INotification notification)
        {
            SoundManager.GetInstance().Assassinate();
            DialogManager.removeAllDialog();
            DialogManager.popupDialog("Prefabs/dialog/assassinaNotificationDialog");
        }

        void onAssassinate(INotification notification)
        {
            SoundManager.GetInstance().stopSound();
            SoundManager.GetInstance().playAction();
        }

        void onHintInfo(INotification notification)
        {
            DialogManager.HintInfo(notification.Body as string);
        }

        void onGameover(INotification notification)
        {
            // Every dialog is force-removed first. Then the game-over dialog is popped and
            // displayed through its component's show().
            DialogManager.ForceRemoveAllDialog();
            DialogManager.popupDialog("Prefabs/dialog/GameOverNotificationDialog").GetComponent<GameOverNotificationDialog>().show();
            
        }

        void onStartVote(INotification notification)
        {
            SoundManager.GetInstance().playLingDang();

            Account acc = App.getAccount(getAppId());
            // Players in the VOTE state get the voting dialog. All others get only a notice.
            if (acc.GetState().Id() == AbsPlayerState.VOTE)
            {
                DialogManager.popupDialog("Prefabs/dialog/voteDialog");
            }
            else
            {
                DialogManager.popupDialog("Prefabs/dialog/voteNotificationDialog");
            }
        }

        void onStartExpedtion(INotification notification)
        {
            SoundManager.GetInstance().playExpedition();

            Account acc = App.getAccount(getAppId());
            // Players in the EXPEDITION state get the expedition dialog. All others get only a
            // notice.
            if (acc.GetState().Id() == AbsPlayerState.EXPEDITION)
            {
                DialogManager.popupDialog("Prefabs/dialog/expeditionDialog");
            }
            else
            {
                DialogManager.popupDialog("Prefabs/dialog/expeditionNotificationDialog");
            }
        }

        void onStopVote(INotification notification)
        {
            DialogManager.removeAllDialog();
        }

        void onStopExpedition(INotification notification)
        {
            // Open dialogs are removed before the result dialog is popped, so the result dialog is
            // not cleared along with them.
            DialogManager.removeAllDialog();

            ExpeditionResultDialogMediator dialog = DialogManager.popupDialog("Prefabs/dialog/expeditionResultDialog").GetComponent<ExpeditionResultDialogMediator>();
            Room room = App.getRoom(getAppId());
            dialog.Result = room.getCurrentMission().Result;
            // A RED result plays one sound, and every other result plays the other.
            if (room.getCurrentMission().Result == GameResult.RED)
            {
                SoundManager.GetInstance().playExpeditionF();
            }
            else
            {
                SoundManager.GetInstance().playExpeditionV();
            }
        }

        void onStartSpeakInGame(INotification notification)
        {
            DialogManager.removeAllDialog();
        }

        void onGamePrepared(INotification notification)
        {
            SoundManager.GetInstance().playGameStart();

            Room room = App.getRoom(getAppId());
            Account acc = App.getAccount(getAppId());
            // A waiting player gets role selection only when the room enables it, and otherwise no
            // dialog. Any other player state gets the game-start dialog.
            if (acc.GetState().Id() == AbsPlayerState.WAITING_GAME)
            {
                if (room.enableSelectRole)
                {
                    DialogManager.popupDialog("Prefabs/dialog/selectRoleDialog");
                }
            }
            else
            {
                DialogManager.popupDialog("Prefabs/dialog/GameStartDialog");
            }
        }

        void onJoinLobby(INotification notification)
        {
            //清除所有dialog
            DialogManager.clear();
            SceneManager.LoadSceneAsync(SceneName.LOBBY_SCENE);
        }
    }

}
