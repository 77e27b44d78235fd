/*
 * Drives one seat in the game-room view. It caches the player sitting at seat Index and turns that
 * seat's indicators on or off: avatar, name, speaker, countdown circle, role, tag, leader, fairy,
 * check result, vote, out flag, ready and member frame. Room notifications reach it through the
 * handler table. Most handlers return at once on an empty seat, and they match per-player events
 * against the cached player by Id or by seat index before changing anything. Seat changes set
 * MPlayer and Speaker.Player together, then call reset for an empty seat or updateView to rebuild
 * from room state. Taps on the seat request a sit-down, edit the team being chosen, or open a
 * dialog, depending on room state.
 */
using System.Collections.Generic;
using com.avalon;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.mediator;
using com.avalon.mediator.component;
using com.avalon.mediator.dialog;
using com.avalon.proxy;
using com.avalon.state;
using com.avalon.utils;
using com.game.pureMVC;
using DG.Tweening;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;
using Account = com.avalon.entity.Account;
using Image = UnityEngine.UI.Image;


using Player = com.avalon.entity.Player;
using PureMVC.Patterns;

namespace com.avalon.entity
{
    public class SeatMediator : AvalonAppMediator
    {
        public GameObject AnimContainer;
        public GameObject shake;

        /// <summary>
        /// Zero-based seat position. It is shown as Index + 1 and compared with seat indices from
        /// notifications, team data and checkers.
        /// </summary>
        public short Index;

        public GameObject check;

        public Image checkOrder;

        public Text TxtCheckResult;
        /// <summary>
        /// Instantiated into avatarContainer by showAvatar each time the seat is drawn for a
        /// player.
        /// </summary>
        public GameObject PrefabSmallAvatar;

        public RoleItemExt roleItem;

        //淘汰旗子
        public DeadAni outFlag;

        public TagItemExt tagItem;

        public Text seatIndex;

        public Text nickname;
        public GameObject avatarContainer;

        public Speaker Speaker;
        public Image leader;
        public Image fairy;
        public Image ready;

        public Button sitdownButton;

        public GameObject Online;

        public Image meFlag;

        public Image vote;
        public Image memberFrame;
        /// <summary>
        /// Player shown in this seat, or null when the seat is empty. Every assignment is paired
        /// with Speaker.Player so the speaker widget follows the same player.
        /// </summary>
        private Player MPlayer;

        public Player getPlayer()
        {
            return MPlayer;
        }


        public PopupMessage PopupMessage;

        public CircleCountdownMediator DountDownCircle;

        // Use this for initialization
        public override void OnRegister()
        {
            nickname.text = "点击上座";
            // Seat labels are one-based, so Index 4 shows "5".
            seatIndex.text = (Index + 1) + "";
            sitdownButton.onClick.AddListener(onStidownClick);
            showMemberFrame(false);
            // The seat may already be occupied when the mediator registers, so it syncs with the
            // room at once.
            render();
        }


        //监听应用的resume
        void OnApplicationPause(bool pauseStatus)
        {
            //如果为true，则代表暂停
            //如果为false，则代表重新回到该应用
            //1.该应用是从后台切换到前台的
            if (!pauseStatus)
            {
                //重绘视图
                render();
            }
        }

        /// <summary>
        /// Reconciles the cached player with the room's occupant at this index. There are four
        /// cases: empty and still empty does nothing, cached but now empty clears the seat, empty
        /// but now occupied adopts the player, and occupied in both redraws.
        /// </summary>
        private void render()
        {
            Room room = App.getRoom(getAppId());
            //之前的玩家player
            Player player = room.findPlayerFromPresentByIndex(Index);
            //没有玩家座位上没有玩家
            if (MPlayer == null && player == null)
            {
                return;
            }

            //有玩家，座位上没有玩家
            if (MPlayer != null && player == null)
            {
                // The occupant is gone from the room, so the seat is cleared and returned to its
                // empty look.
                MPlayer = null;
                Speaker.Player = null;
                reset();
                return;
            }

            //没有玩家，座位上有玩家
            if (MPlayer == null && player != null)
            {
                MPlayer = player;
                Speaker.Player = player;
                updateView();
                return;
            }

            //有玩家，座位上有玩家
            if (MPlayer != null && player != null)
            {
                // A different player now sits here. The cache is swapped, and updateView runs in
                // both branches so a redraw for the same player also refreshes its indicators.
                if (MPlayer.Id != player.Id)
                {
                    MPlayer = player;
                    Speaker.Player = player;
                }

                updateView();
            }
        }


        /// <summary>
        /// Maps each notification name to the method that handles it. Assigning by key means a
        /// later entry for the same name replaces an earlier one.
        /// </summary>
        protected override void registerNotificationHandler(
            Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.SITDOWN] = onStidown;
            handlers[AvalonConstants.STANDUP] = onStandup;
            handlers[AvalonConstants.PLAYER_LEAVE_ROOM] = onPlayerLeaveRoom;
            handlers[AvalonConstants.PLAYER_LOGOUT] = onPlayerLogout;
            handlers[AvalonConstants.SPEAK_OVER_IN_GAME] = onSpeakOverInGame;
            handlers[AvalonConstants.SPEAK_IN_GAME] = onSpeakInGame;
            handlers[AvalonConstants.START_SPEAKING_IN_TURN] = onStartSpeakInTurn;
            handlers[AvalonConstants.READY] = onReady;
            handlers[AvalonConstants.CANCEL_READY] = onCancelReady;
            handlers[AvalonConstants.IDLE] = onIdle;
            handlers[AvalonConstants.GAME_OVER] = onGameover;
            handlers[AvalonConstants.MY_ROLE_INFO] = onMyRoleInfo;
            handlers[AvalonConstants.PLAYER_ROLE_INFO] = onPlayerRoleInfo;
            handlers[AvalonConstants.GAME_PREPARED] = onGamePrepared;
            handlers[AvalonConstants.ON_GAME_START] = onGameStart;
            handlers[AvalonConstants.START_SELECT_TEAM] = onStartSelectTeam;
            handlers[AvalonConstants.STOP_SELECT_TEAM] = onStopSelectTeam;
            handlers[AvalonConstants.ON_COMMIT_TEAM_MEMBER] = onCommitTeamMember;
            handlers[AvalonConstants.FAIRY_CHECK_RESULT] = onCheckResult;
            handlers[AvalonConstants.FAIRY_CHECK_START] = onFairyCheckStart;
            handlers[AvalonConstants.FAIRY_CHECK_STOP] = onFairyCheckStop;
            handlers[AvalonConstants.ONLINE] = onPlayerTrust;
            handlers[AvalonConstants.STOP_MVP_VOTE] = onMVPVoteFinish;
            handlers[AvalonConstants.SPEAK_IN_IDLE] = onSpeakInIdle;
            handlers[AvalonConstants.SPEAK_OVER_IN_IDLE] = onSpeakOverInIdle;
            handlers[AvalonConstants.START_ASSASSINATE] = onStartAssassinate;
            handlers[AvalonConstants.ASSASSINATE] = onAssassinate;
            handlers[AvalonConstants.STOP_VOTE] = onStopVote;
            handlers[AvalonConstants.ON_CHANGE_SEAT] = onChangeSeat;
            handlers[AvalonConstants.ON_SEND_MESSAGE] = onSendMessage;
            handlers[AvalonConstants.SPEECH] = onSpeech;
            handlers[AvalonConstants.SET_TAG] = onSetTag;
            handlers[AvalonConstants.FAIRY_CHECK_STOP] = onFairyCheckStop;
            handlers[AvalonConstants.ON_SEIZE_SEAT] = onSeizeSeat;
            handlers[AvalonConstants.ON_KICK] = onKick;
            handlers[AvalonConstants.ON_GIVE_GIFT] = onGiveGift;
            handlers[AvalonConstants.LINE_UP] = OnLineUp;
            handlers[AvalonConstants.LINE_DOWN] = OnLineDown;
        }

        private void showMemberFrame(bool value)
        {
            memberFrame.gameObject.SetActive(value);
        }


        /// <summary>
        /// Opens the player-info dialog for the seated player. Taps that have no action for the
        /// current state fall back to this.
        /// </summary>
        private void onClickViewButton()
        {
            ViewPlayerInfoDialogMediator dialog = DialogManager.popupDialog(
                "Prefabs/dialog/ViewPlayerInfoDialog").GetComponent<ViewPlayerInfoDialogMediator>();
            dialog.Player = MPlayer;
            dialog.show();
        }

        private void onStidownClick()
        {
            // An empty seat only sends a sit-down request through AvalonProxy, and only while the
            // room is IDLE; in any other state the tap does nothing. On an occupied seat, the
            // action depends on the room state.
            Room room = App.getRoom(App.APP_ID);
            //如果没有坐下
            if (MPlayer == null)
            {
                //准备状态可以随意坐下
                if (
                    room.GetState().Id() == AbsRoomState.IDLE
                )
                {
                    (FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy).sitdown(
                        Index
                    );
                }
            }
            else
            {
                Account account = App.getAccount(getAppId());
                switch (room.GetState().Id())
                {
                    case AbsRoomState.SELECT_TEAM:
                        // Leader is a seat index and is compared with the account's seat. Only the
                        // leader can edit the team; everyone else just views the player.
                        if (room.getCurrentMission().getCurrentTeam().Leader == account.Index)
                        {
                            if (
                                room.getCurrentMission().getCurrentTeam().getMember().Contains(Index)
                            )
                            {
                                // Tapping a seat that is already selected removes it from the team
                                // and hides its frame.
                                room.getCurrentMission().getCurrentTeam().removeMember(Index);
                                showMemberFrame(false);
                            }
                            else
                            {
                                // Selection is capped at the mission's MemberCount. With
                                // MemberCount 3 and three seats chosen, tapping a fourth shows a
                                // hint and leaves the team unchanged.
                                if (
                                    room.getCurrentMission().getCurrentTeam().getMember().Count >=
                                    room.getCurrentMission().MemberCount
                                )
                                {
                                    DialogManager.HintInfo("本次出征只能选择" + room.getCurrentMission().MemberCount +
                                                           "名队员");
                                    return;
                                }

                                showMemberFrame(true);
                                room.getCurrentMission().getCurrentTeam().addMember(Index);
                            }
                        }
                        else
                        {
                            onClickViewButton();
                        }

                        break;
                    case AbsRoomState.FAIRY_CHECK:
                        //只有仙子可以验人
                        if (account.GetState().Id() == AbsPlayerState.FAIRY_CHECK)
                        {
                            // Only an account in the fairy-check player state gets the check
                            // dialog, with this seat's player as the target.
                            FairyCheckDialogMediator dialog = DialogManager.popupDialog(
                                "Prefabs/dialog/FairyCheckDialog").GetComponent<FairyCheckDialogMediator>();
                            dialog.Player = MPlayer;
                            dialog.show();
                        }
                        else
                        {
                            onClickViewButton();
                        }

                        break;
                    case AbsRoomState.ASSASSINATE:
                        //只有刺客可以刺杀
                        if (account.Role == Role.ASSASSIN)
                        {
                            AssassinateDialogMediator dialog =
                                DialogManager.popupDialog("Prefabs/dialog/assassinateDialog")
                                    .GetComponent<AssassinateDialogMediator>();
                            // The assassination dialog is given the seat index as its target, not
                            // the player object.
                            dialog.index = Index;
                            dialog.show();
                        }
                        else
                        {
                            onClickViewButton();
                        }

                        break;
                    default:
                        onClickViewButton();
                        break;
                }
            }
        }


        /// <summary>
        /// When MVP voting stops, the out flag, fairy badge and check marker are cleared, while the
        /// role display stays.
        /// </summary>
        private void onMVPVoteFinish(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            showOutFlag(false);
            showFairy(false);
            showCheck(false);
        }


        /// <summary>
        /// The DeadAni animation runs only when the flag is shown; hiding it just deactivates the
        /// object.
        /// </summary>
        private void showOutFlag(bool b)
        {
            outFlag.gameObject.SetActive(b);
            if (b)
            {
                outFlag.run();
            }
        }


        /// <summary>
        /// The seat is cleared only if the kicked player is the one cached here; other seats ignore
        /// the kick.
        /// </summary>
        private void onKick(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            Player player = notification.Body as Player;
            if (MPlayer.Id != player.Id)
            {
                return;
            }


            MPlayer = null;
            Speaker.Player = null;
            reset();
        }


        /// <summary>
        /// Matches by the seat index in the event's "player" entry, not by player Id. It only
        /// empties the seat and does not seat anyone new.
        /// </summary>
        private void onSeizeSeat(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            GameEvent evt = notification.Body as GameEvent;
            int playerIndex = evt.getData<int>("player");
            if (Index != playerIndex)
            {
                return;
            }

            MPlayer = null;
            Speaker.Player = null;
            reset();
        }


        /// <summary>
        /// Moves the fairy badge to the seat that was checked. On the checker's seat it also shows
        /// the check marker. The order sprite is named after the current size of room.Checkers, so
        /// after the second check the image "2" loads. The result text uses the one-based target
        /// seat, so TargerIndex 5 shows 6.
        /// </summary>
        private void onFairyCheckStop(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            Checker checker = notification.Body as Checker;
            if (Index == checker.TargerIndex)
            {
                showFairy(true);
            }
            else
            {
                showFairy(false);
            }


            if (Index == checker.CheckerIndex)
            {
                showCheck(true);
                Room room = App.getRoom(getAppId());
                checkOrder.sprite = Resources.Load<Sprite>("Images/游戏房间/" + room.Checkers.Count);
                TxtCheckResult.text = "验" + (checker.TargerIndex + 1);
            }
        }

        /// <summary>
        /// The fairy badge appears only on the seat of the player who starts checking and is hidden
        /// on every other occupied seat.
        /// </summary>
        private void onFairyCheckStart(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            Player player = notification.Body as Player;
            if (MPlayer.Id == player.Id)
            {
                showFairy(true);
            }
            else
            {
                showFairy(false);
            }
        }

        private void onAssassinate(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            Player player = notification.Body as Player;
            if (MPlayer.Id != player.Id)
            {
                return;
            }

            //刺客被刺死震动
            shake.transform.DOShakePosition(
                1,
                20,
                40,
                90,
                false
            );
            showOutFlag(true);
        }

        /// <summary>
        /// Matches by seat index, then sets the Online object to the opposite of the cached
        /// player's Online value.
        /// </summary>
        private void onPlayerTrust(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            Player player = notification.Body as Player;
            if (player.Index == Index)
            {
                showOnline(!MPlayer.Online);
            }
        }

        void showOnline(bool online)
        {
            Online.gameObject.SetActive(online);
        }

        /// <summary>
        /// The speaker and countdown stay visible for a player who is assassinating or still in
        /// game speech. Team markers are cleared for every occupied seat.
        /// </summary>
        private void onStartAssassinate(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            if (MPlayer.GetState().Id() == AbsPlayerState.ASSASSINATE
                || MPlayer.GetState().Id() == AbsPlayerState.IN_GAME_SPEAK //发言阶段
            )
            {
                showSpeaker(true);
                showCircle(true);
            }
            else
            {
                showSpeaker(false);
                showCircle(false);
            }

            showMemberFrame(false);
            showLeader(false);
            //应该显示角色，不然刺客被刺杀后，角色就没了
            showRole(MPlayer.Role);
        }

        private void onIdle(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            showSpeaker(false);
        }

        /// <summary>
        /// Game over strips the in-game markers and reveals the cached player's role.
        /// </summary>
        private void onGameover(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            showReady(false);
            showSpeaker(false);
            showFairy(false);
            showLeader(false);
            showTag(false);
            showMemberFrame(false);
            showRole(MPlayer.Role);
        }

        public void showTag(bool value)
        {
            tagItem.gameObject.SetActive(value);
        }

        /// <summary>
        /// Shows the role carried on the notification's player, but only on that player's own seat.
        /// </summary>
        private void onCheckResult(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            Player player = notification.Body as Player;
            if (player.Id == MPlayer.Id)
            {
                showRole(player.Role);
            }
        }

        /// <summary>
        /// Matches by seat index and reads the tag from the cached player, not from the event, so
        /// the player's Tag must already be updated when this arrives.
        /// </summary>
        private void onSetTag(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            GameEvent tagInfo = notification.Body as GameEvent;
            int index = tagInfo.getData<int>("index");

            if (index == Index)
            {
                tagItem.Tag = MPlayer.Tag;
            }
        }

        /// <summary>
        /// For a seat whose player is in game speech, the countdown restarts from the room's
        /// EventTime and TotalTime.
        /// </summary>
        private void onSpeech(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            if (MPlayer.GetState().Id() == AbsPlayerState.IN_GAME_SPEAK)
            {
                Room room = App.getRoom(getAppId());
                DountDownCircle.reset(room.EventTime, room.TotalTime);
            }
        }


        /// <summary>
        /// The event carries "msg" and "player"; only the sender's seat shows the message bubble.
        /// </summary>
        private void onSendMessage(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            GameEvent ge = notification.Body as GameEvent;
            string msg = ge.getData<string>("msg");
            Player player = ge.getData<Player>("player");
            if (MPlayer.Id == player.Id)
            {
                PopupMessage.SetMessage(msg);
            }
        }

        /// <summary>
        /// Unlike most handlers, this runs even when the seat is empty, because the destination
        /// seat usually is. The local MPlayer is the moving player and hides the field, which is
        /// why the field is written as this.MPlayer. The old seat is cleared before the new one is
        /// filled, so if both indices equal this seat it ends up showing the player again.
        /// </summary>
        public void onChangeSeat(INotification notification)
        {
            GameEvent ge = notification.Body as GameEvent;
            int oldIndex = ge.getData<int>("oldIndex");
            int newIndex = ge.getData<int>("newIndex");
            Player MPlayer = ge.getData<Player>("player");
            //离开该座位
            if (oldIndex == Index)
            {
                this.MPlayer = null;
                Speaker.Player = null;
                reset();
            }

            //原来座位没人
            if (newIndex == Index)
            {
                this.MPlayer = MPlayer;
                Speaker.Player = MPlayer;
                updateView();
            }
        }

        private void onStopVote(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            GameEvent ge = notification.Body as GameEvent;
            List<int> agreeSeats = ge.getData<List<int>>("agree");
            List<int> objectionSeats = ge.getData<List<int>>("objection");
            // The vote lists hold one-based seat numbers, so Index 2 matches entry 3. If a seat is
            // in both lists, the objection sprite wins because it is set last.
            if (agreeSeats.Contains(Index + 1))
            {
                vote.sprite =
                    Resources.Load<Sprite>("Images/游戏房间/同意");
            }

            if (objectionSeats.Contains(Index + 1))
            {
                vote.sprite =
                    Resources.Load<Sprite>("Images/游戏房间/反对");
            }

            vote.gameObject.SetActive(true);
            // Unity's Invoke hides the vote badge after 5 seconds.
            Invoke(nameof(hideVote), 5);
        }

        private void hideVote()
        {
            vote.gameObject.SetActive(false);
        }

        private void onCommitTeamMember(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            // Seats in the committed team get the member frame. Frames already shown are not
            // turned off here.
            if (App.getRoom(getAppId()).getCurrentMission().getCurrentTeam().getMember().Contains(Index))
            {
                showMemberFrame(true);
            }
        }

        private void onStartSelectTeam(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            showMemberFrame(false);
        }

        /// <summary>
        /// The frame is cleared first and shown again only if this seat is in the final team, so
        /// seats that were deselected lose it.
        /// </summary>
        private void onStopSelectTeam(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            showMemberFrame(false);
            if (App.getRoom(getAppId()).getCurrentMission().getCurrentTeam().constains(Index))
            {
                showMemberFrame(true);
            }
        }

        private void onGameStart(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            Room room = App.getRoom(getAppId());
            // Room.Fairy may be null, so the null check guards the Id comparison.
            if (room.Fairy != null && MPlayer.Id == room.Fairy.Id)
            {
                showFairy(true);
            }

            showTag(true);
        }

        private void onGamePrepared(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            showRole(Role.NONE);
            showSpeaker(false);
            showReady(false);
        }

        private void onMyRoleInfo(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            // Only the account's own seat shows its role from the account. The tag is hidden
            // there, which matches updateView hiding the tag on the account's own seat.
            Account account = App.getAccount(getAppId());
            if (MPlayer.Id == account.Id)
            {
                showRole(account.Role);
                showTag(false);
            }
        }

        private void onPlayerRoleInfo(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            // Every occupied seat redraws its cached player's role, so roles must already be set
            // on the player objects.
            showRole(MPlayer.Role);
        }

        private void onReady(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            Player player = notification.Body as Player;
            if (MPlayer.Id == player.Id)
            {
                showReady(true);
            }
        }

        private void onCancelReady(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            Player player = notification.Body as Player;
            if (MPlayer.Id == player.Id)
            {
                showReady(false);
            }
        }

        private void onStartSpeakInTurn(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            // The leader crown is cleared on every seat, then shown only where Index equals the
            // current team's Leader.
            Room room = App.getRoom(App.APP_ID);
            showLeader(false);
            showMemberFrame(false);
            if (Index == room.getCurrentMission().getCurrentTeam().Leader)
            {
                showLeader(true);
            }
        }

        private void onSpeakInGame(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            Player player = notification.Body as Player;
            // Speech during the game also shows the countdown circle, which starts from room time.
            if (MPlayer.Id == player.Id)
            {
                showSpeaker(true);
                showCircle(true);
            }
        }

        private void onSpeakOverInGame(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            Player player = notification.Body as Player;
            if (MPlayer.Id == player.Id)
            {
                showSpeaker(false);
                showCircle(false);
            }
        }

        private void onSpeakOverInIdle(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            Player player = notification.Body as Player;
            // Idle speech has no countdown, so only the speaker icon is toggled.
            if (MPlayer.Id == player.Id)
            {
                showSpeaker(false);
            }
        }

        private void OnLineDown(INotification notification)
        {
        }

        private void OnLineUp(INotification notification)
        {
        }

        private void onSpeakInIdle(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            Player player = notification.Body as Player;
            if (MPlayer.Id == player.Id)
            {
                showSpeaker(true);
            }
        }


        /// <summary>
        /// Logging out is handled exactly like leaving the room.
        /// </summary>
        private void onPlayerLogout(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            onPlayerLeaveRoom(notification);
        }

        private void onPlayerLeaveRoom(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            Player player = notification.Body as Player;
            if (player.Id != MPlayer.Id)
            {
                return;
            }

            // reset runs before the cache is cleared. It does not read MPlayer, so the order does
            // not change its result.
            reset();
            MPlayer = null;
            Speaker.Player = null;
        }

        /// <summary>
        /// Returns the seat to its empty look. Leader, tag, check, member frame and out flag are
        /// left as they are; hideAll in updateView clears them when a player next sits down.
        /// </summary>
        private void reset()
        {
            //删除头像
            showAvatar(false);
            showReady(false);
            showSpeaker(false);
            showFairy(false);
            showOnline(false);
            showCircle(false);
            showRole(Role.NONE);
            PopupMessage.gameObject.SetActive(false);
            nickname.text = "点击上座";
            showFlag(false);
        }

        private void onStidown(INotification notification)
        {
            // Runs on empty and occupied seats alike and matches by seat index, so a sit-down
            // replaces whatever this seat had cached.
            Player player = notification.Body as Player;
            if (player.Index != Index)
            {
                return;
            }

            MPlayer = player;
            Speaker.Player = player;
            //加上头像
            updateView();
        }

        //如果有玩家进入而未离开，就会出现player为空
        private void onStandup(INotification notification)
        {
            // The seat is cleared only when the player standing up is the cached one.
            if (MPlayer == null)
            {
                return;
            }

            Player player = notification.Body as Player;
            if (player.Id != MPlayer.Id)
            {
                return;
            }

            MPlayer = null;
            Speaker.Player = null;
            reset();
        }
        

        private void showRole(Role role)
        {
            // Role.NONE hides the role item instead of assigning a role to it.
            if (role == Role.NONE)
            {
                roleItem.gameObject.SetActive(false);
                return;
            }

            roleItem.gameObject.SetActive(true);
            roleItem.Role = role;
        }

        private void showSpeaker(bool show)
        {
            Speaker.gameObject.SetActive(show);
        }

        private void showCircle(bool show)
        {
            // Showing the circle restarts its countdown from room time; hiding it leaves the timer
            // values untouched.
            DountDownCircle.circle.gameObject.SetActive(show);
            if (show)
            {
                //本服务器的时间还剩余多少
                initSpeakTime();
            }
        }

        private void initSpeakTime()
        {
            Room room = App.getRoom(getAppId());
            //总进度
            DountDownCircle.reset(room.EventTime, room.TotalTime);
        }


        /// <summary>
        /// Swaps the name background between the own-seat and other-player images; nothing is
        /// hidden.
        /// </summary>
        private void showFlag(bool show)
        {
            if (show)
            {
                meFlag.sprite =
                    Resources.Load<Sprite>("Images/游戏房间/自己名字");
            }
            else
            {
                meFlag.sprite =
                    Resources.Load<Sprite>("Images/游戏房间/玩家名字底");
            }
        }

        private void showCheck(bool show)
        {
            check.gameObject.SetActive(show);
        }

        private void showFairy(bool show)
        {
            fairy.gameObject.SetActive(show);
        }

        private void showLeader(bool show)
        {
            leader.gameObject.SetActive(show);
        }

        private void showReady(bool show)
        {
            ready.gameObject.SetActive(show);
        }

        //显示头像
        private void showAvatar(bool show)
        {
            // Existing avatar children are always removed first, so repeated calls to updateView
            // never stack avatars.
            CommonMediatorMethods.DeleteAllChildren(avatarContainer.gameObject);
            if (show)
            {
                GameObject avatar = Object.Instantiate(PrefabSmallAvatar);
                avatar.transform.localScale = Vector2.one;
                avatar.transform.SetParent(avatarContainer.transform);
                avatar.transform.localPosition = Vector2.zero;
                // The scale is set again after SetParent because reparenting while keeping the
                // world position can change the local scale.
                avatar.transform.localScale = Vector2.one;
                avatar.GetComponent<RectTransform>().sizeDelta = new Vector2(190, 190);
                // Loads the head image for the cached player, so MPlayer must be set before
                // showAvatar(true) is called.
                avatar.GetComponent<SmallAvatarMediator>().loadHeadImageWithCache(false,MPlayer);
            }
        }

        /// <summary>
        /// Turns off every indicator, including the ones reset leaves alone, and clears the tag
        /// value. This gives updateView a blank starting point.
        /// </summary>
        private void hideAll()
        {
            showRole(Role.NONE);
            showSpeaker(false);
            showLeader(false);
            showFairy(false);
            showReady(false);
            showFlag(false);
            showCircle(false);
            showTag(false);
            showCheck(false);
            showOutFlag(false);
            showOnline(false);
            tagItem.Tag = Role.NONE;
            showMemberFrame(false);
        }


        /// <summary>
        /// Rebuilds the seat from scratch for MPlayer, which must not be null. It hides everything,
        /// then draws the avatar, name and own-seat flag, then the player's state flags, and
        /// finally the indicators that depend on room state.
        /// </summary>
        private void updateView()
        {
            hideAll();
            Room room = App.getRoom(getAppId());
            showAvatar(true);
            Account account = App.getAccount(getAppId());
            if (MPlayer.Id == account.Id)
            {
                showFlag(true);
            }
            else
            {
                showFlag(false);
            }

            nickname.text = MPlayer.Nickname;
            // Idle speech shows only the speaker. Game speech or assassinating also shows the
            // countdown.
            if (MPlayer.GetState().Id() == AbsPlayerState.IN_IDLE_SPEAK)
            {
                showSpeaker(true);
            }
            else if (MPlayer.GetState().Id() == AbsPlayerState.IN_GAME_SPEAK
                || MPlayer.GetState().Id() == AbsPlayerState.ASSASSINATE

            )
            {
                showSpeaker(true);
                showCircle(true);
            }

            // The Online object is shown only for a player whose Online value is false.
            if (!MPlayer.Online)
            {
                showOnline(!MPlayer.Online);
            }

            //仙子
            if (room.Fairy != null && room.Fairy.Id == MPlayer.Id)
            {
                showFairy(true);
            }

            if (MPlayer.getReady())
            {
                showReady(true);
            }

            // Room states not listed here add nothing beyond the player-level indicators drawn
            // above.
            switch (room.GetState().Id())
            {
                //游戏未开始
                case AbsRoomState.IDLE:
                    //应该都不显示
                    showRole(Role.NONE);
                    showCircle(false);
                    break;
                //游戏开始了
                case AbsRoomState.PREPARE:
                {
                    showRole(Role.NONE);
                    showCircle(false);
                    break;
                }


                //游戏结束，宣布游戏结果
                case AbsRoomState.MVP_VOTE:
                {
                    // In MVP voting, roles are revealed, killed players get the out flag, and the
                    // check history is replayed.
                    showTag(false);
                    //显示身份
                    showRole(MPlayer.Role);
                    if (MPlayer.killed)
                    {
                        showOutFlag(true);
                    }

                    showMemberFrame(false);
                    showCheck();
                    break;
                }
                // These in-mission states show the tag on other seats, the role (hidden when it is
                // NONE), the leader crown, the team frame and the check markers.
                case AbsRoomState.SPEAKING_IN_TURN:
                case AbsRoomState.VOTE:
                case AbsRoomState.FAIRY_CHECK:
                case AbsRoomState.EXPEDITION: //点击相应座位出征
                {
                    //显示标签
                    if (account.Id == MPlayer.Id)
                    {
                        showTag(false);
                    }

                    else
                    {
                        showTag(true);
                        tagItem.Tag = MPlayer.Tag;
                    }

                    //显示自己的所属阵营
                    showRole(MPlayer.Role);
                    if (Index == room.getCurrentMission().getCurrentTeam().Leader)
                    {
                        showLeader(true);
                    }

                    if (room.getCurrentMission().getCurrentTeam().constains(Index))
                    {
                        showMemberFrame(true);
                    }

                    showCheck();

                    break;
                }

                case AbsRoomState.ASSASSINATE:
                {
                    //显示标签
                    if (account.Id == MPlayer.Id)
                    {
                        showTag(false);
                    }

                    else
                    {
                        showTag(true);
                        tagItem.Tag = MPlayer.Tag;
                    }

                    showCheck();

                    // In the assassination phase, the countdown also shows on seats whose role is
                    // one of the five listed; other roles get no circle from this switch.
                    switch (MPlayer.Role)
                    {
                        case Role.MORDRED:
                        case Role.MORGANA:
                        case Role.OBERON:
                        case Role.ASSASSIN:
                        case Role.HENCHMEN:
                            showCircle(true);
                            break;
                    }

                    showRole(MPlayer.Role);

                    showMemberFrame(false);
                    break;
                }
                // While the team is being chosen, only tags and check markers are drawn. Leader
                // and member frames come from the selection handlers.
                case AbsRoomState.SELECT_TEAM:
                {
                    //显示标签
                    if (account.Id == MPlayer.Id)
                    {
                        showTag(false);
                    }

                    else
                    {
                        showTag(true);
                        tagItem.Tag = MPlayer.Tag;
                    }

                    showCheck();
                    break;
                }
            }
        }

        private void onGiveGift(INotification notification)
        {
            if (MPlayer == null)
            {
                return;
            }

            GameEvent ge = (notification.Body as GameEvent);
            Player player1 = ge.getData<Player>("player1");
            GiftVO vo = ge.getData<GiftVO>("gift");
            // The gift animation plays only on the seat of "player1", and only for gift Type 1.
            if (player1.Id == MPlayer.Id && vo.Type == 1)
            {
                CommonMediatorMethods.ShowAnimation(vo, AnimContainer);
            }
        }

        /// <summary>
        /// Replays the check history. Each checker entry whose CheckerIndex is this seat shows the
        /// marker, an order sprite named by its one-based position, and the target seat. When this
        /// seat checked more than once, the last matching entry wins. For example, entries at
        /// positions 0 and 2 leave sprite "3".
        /// </summary>
        private void showCheck()
        {
            Room room = App.getRoom(getAppId());
            for (int i = 0; i < room.Checkers.Count; i++)
            {
                Checker checker = room.Checkers[i];
                if (checker.CheckerIndex == Index)
                {
                    showCheck(true);
                    checkOrder.sprite = Resources.Load<Sprite>("Images/游戏房间/" + (i + 1));
                    TxtCheckResult.text = "验" + (checker.TargerIndex + 1);
                }
            }
        }
    }
}
