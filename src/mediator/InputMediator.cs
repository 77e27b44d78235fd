/*
 * Drives the in-room input bar. OnRegister wires every button, and almost every room notification
 * funnels into updateView. updateView hides the state-dependent buttons and lets the room's
 * current state object call the public show methods back. Button clicks send requests through
 * AvalonProxy or change account flags, and the resulting server notifications refresh the view
 * again. Update polls an open touch keyboard so typed chat can be sent. The SPEECH notification
 * and initSpeakTime restart the countdown circle from the room's event and total times.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.avalon.mediator;
using com.avalon.mediator.component;
using com.avalon.entity;
using PureMVC.Interfaces;
using com.avalon.constant;
using com.avalon.utils;
using com.avalon.gameRoomScene;
using com.avalon.proxy;
using WebSocketSharp;

namespace com.avalon.mediator
{
    public class InputMediator : AvalonAppMediator
    {
        public ReadyButton _readyButton;
        public Button danmuButton;
        public Button commitButton;
        public CircleCountdownMediator DountDownCircle;
        public Button _xiandaoButton;
        public Button kaihuanButton;
        public Text yanpaiPrice;
        public SpeakerButton SpeakInGameButton;
        public Button GuoMaiButton;
        public Button XiaZuoButton;
        public SpeakerButton SpeakInIdleButton;
        public SpeakerButton LineupButton;
        public Button sendButton;

        /// <summary>
        /// Holds the keyboard only while a chat entry is open; flushMessage clears it once input is
        /// done.
        /// </summary>
        private TouchScreenKeyboard keyboard;
        public Button YanMaiButton;

        public override void OnRegister()
        {
            _readyButton.GetComponent<Button>().onClick.AddListener(OnClickReadyButton);
            GuoMaiButton.onClick.AddListener(OnClickGuoMaiButton);
            _xiandaoButton.onClick.AddListener(OnClickRequestAssassinateButton);
            sendButton.onClick.AddListener(OnClickSendMessageButton);
            SpeakInIdleButton.GetComponent<Button>().onClick.AddListener(OnClickSpeakInIdleButton);
            SpeakInGameButton.GetComponent<Button>().onClick.AddListener(onClickSpeakInGameButton);
            LineupButton.GetComponent<Button>().onClick.AddListener(OnClickLineUpButton);
            XiaZuoButton.onClick.AddListener(OnClickLizuoButton);
            YanMaiButton.onClick.AddListener(OnClickYanMaiButton);
            commitButton.onClick.AddListener(OnClickCommitButton);
            danmuButton.onClick.AddListener(OnClickDanmuButton);
            kaihuanButton.onClick.AddListener(OnClickKaihuanButton);

            // The price label shows Config.Speech as text.
            yanpaiPrice.text = Config.Speech.ToString();

            // Runs last, after all listeners are wired, so the first visible buttons match the
            // room's current state.
            updateView();
        }

        private void OnClickKaihuanButton()
        {
            RetrieveProxy().kaiHuang();
        }

        /// <summary>
        /// Toggles mute. Unmuting selects the button and muting deselects it, so the selected look
        /// means the account can be heard.
        /// </summary>
        private void onClickSpeakInGameButton()
        {
            var account = App.getAccount(getAppId());
            if (account.IsMute)
            {
                account.Mute(false);
                SpeakInGameButton.Select();
            }
            else
            {
                account.Mute(true);
                SpeakInGameButton.Deselect();
            }
        }

        private void OnClickDanmuButton()
        {
            DialogManager.popupDialog("Prefabs/room/danmuDialog");
        }

        /// <summary>
        /// Checks the keyboard once per frame because TouchScreenKeyboard reports completion only
        /// through its status.
        /// </summary>
        private void Update()
        {
            flushMessage();
        }

        private void flushMessage()
        {
            if (keyboard == null) return;
            // Only the Done status is acted on. Empty text is dropped, and the keyboard reference
            // is released after sending or skipping.
            if (keyboard.status == TouchScreenKeyboard.Status.Done)
            {
                if (!keyboard.text.IsNullOrEmpty())
                {
                    var proxy = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
                    proxy.sendMessage(keyboard.text);
                    keyboard.text = "";
                }
                keyboard = null;
            }
        }

        /// <summary>
        /// Sends the team only when its size equals the mission's MemberCount. For example, with
        /// MemberCount 3 and two members picked, it shows the mes1025 hint filled with "3" and
        /// sends nothing.
        /// </summary>
        private void OnClickCommitButton()
        {
            var room = App.getRoom(App.APP_ID);
            if (room.getCurrentMission().getCurrentTeam().getMember().Count == room.getCurrentMission().MemberCount)
            {
                var proxy = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
                proxy.CommitTeam(room.getCurrentMission().getCurrentTeam().getMember());
            }
            else
            {
                DialogManager.HintInfo(MessageUtils.Instance().getMessage("mes1025", room.getCurrentMission().MemberCount.ToString()));
            }
        }

        /// <summary>
        /// Unity calls this on both pause and resume, so the buttons are rebuilt from the room
        /// state either way.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            updateView();
        }

        private void OnClickYanMaiButton()
        {
            var proxy = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
            proxy.speech();
        }

        /// <summary>
        /// Wired to XiaZuoButton; it asks the server to stand the account up.
        /// </summary>
        private void OnClickLizuoButton()
        {
            var proxy = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
            proxy.standup();
        }

        private void OnClickLineUpButton()
        {
            var account = App.getAccount(getAppId());
            var proxy = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
            // A SITDOWN account joins the line and a SPEAKING one leaves it; any other state does
            // nothing.
            switch (account.GetState().Id())
            {
                case AccountState.SITDOWN:
                    proxy.Lineup();
                    break;
                case AccountState.SPEAKING:
                    proxy.Linedown();
                    break;
            }
        }

        private void OnClickSpeakInIdleButton()
        {
            var account = App.getAccount(getAppId());
            var proxy = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
            // A NORMAL account starts speaking while idle; any other state ends that speech.
            if (account.GetState().Id() == AccountState.NORMAL) proxy.speakInIdle();
            else proxy.SpeakOverInIdle();
        }

        private void updateView()
        {
            var room = App.getRoom(App.APP_ID);
            // Everything is hidden first, so the room state only has to show what it needs.
            hideAllButton();

            room.GetState().updateInputMediator(this);
        }

        /// <summary>
        /// Handlers are stored by notification name, so each name has one handler and a later
        /// assignment replaces an earlier one.
        /// </summary>
        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
            handlers[AvalonConstants.START_SPEAKING_IN_TURN] = onStartSpeakingInTurn;
            handlers[AvalonConstants.STANDUP] = onStandup;
            handlers[AvalonConstants.SITDOWN] = onSitdown;

            handlers[AvalonConstants.SPEAK_OVER_IN_GAME] = onEndSpeak;
            handlers[AvalonConstants.SPEAK_IN_GAME] = onStartSpeak;
            handlers[AvalonConstants.NEW_MISSION] = onNewMission;
            handlers[AvalonConstants.READY] = onReady;
            handlers[AvalonConstants.CANCEL_READY] = onCancelReady;
            handlers[AvalonConstants.GAME_PREPARED] = onGamePrepared;
            handlers[AvalonConstants.START_SELECT_TEAM] = onStartSelectTeam;
            handlers[AvalonConstants.ON_COMMIT_TEAM_MEMBER] = onCommitSelectTeam;
            handlers[AvalonConstants.START_VOTE] = onStartVote;
            handlers[AvalonConstants.START_EXPEDTION] = onStartExpedtion;
            handlers[AvalonConstants.STOP_VOTE] = onStopVote;
            handlers[AvalonConstants.STOP_EXPEDTION] = onStopExpedition;
            handlers[AvalonConstants.MY_ROLE_INFO] = onMyRoleInfo;
            handlers[AvalonConstants.FAIRY_CHECK_START] = onFairyCheckStart;
            handlers[AvalonConstants.FAIRY_CHECK_STOP] = onFairyCheckStop;
            handlers[AvalonConstants.SPEECH] = onSpeech;
            handlers[AvalonConstants.STOP_MVP_VOTE] = onStopMVPVote;
            handlers[AvalonConstants.START_ASSASSINATE] = onStartAssassinate;
            handlers[AvalonConstants.IDLE] = onIdle;
            handlers[AvalonConstants.GAME_OVER] = onGameover;
            handlers[AvalonConstants.ASSASSINATE] = onAssassinate;
            handlers[AvalonConstants.ON_SEIZE_SEAT] = onSeizeSeat;
            handlers[AvalonConstants.ON_KEEP_SILENT] = onKeepSilent;
            handlers[AvalonConstants.SPEAK_IN_IDLE] = onSpeakInIdle;
            handlers[AvalonConstants.SPEAK_OVER_IN_IDLE] = onSpeakOverInIdle;
            handlers[AvalonConstants.LINE_UP] = OnLineup;
            // LINE_UP and LINE_DOWN share one handler, since both just refresh the view.
            handlers[AvalonConstants.LINE_DOWN] = OnLineup;
        }

        public void showLizuoButton()
        {
            XiaZuoButton.gameObject.SetActive(true);
        }

        public void hideLizuoButton()
        {
            XiaZuoButton.gameObject.SetActive(false);
        }

        private void OnClickRequestAssassinateButton()
        {
            var proxy = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
            proxy.requestAssassinate();
        }

        private void OnLineup(INotification notification)
        {
            updateView();
        }

        private void OnClickSendMessageButton()
        {
            // Opening the keyboard is the first step of sending; the text itself is sent later by
            // flushMessage.
            keyboard = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.Default, true, true);
        }

        private void onSeizeSeat(INotification notification)
        {
            updateView();
        }

        private void onKeepSilent(INotification notification)
        {
            updateView();
        }

        /// <summary>
        /// Idle speech changes by other players leave this bar alone; only this account's own
        /// change refreshes it.
        /// </summary>
        private void onSpeakInIdle(INotification notification)
        {
            var player = notification.Body as Player;
            if (App.getAccount(getAppId()).Id == player.Id) updateView();
        }

        private void onSpeakOverInIdle(INotification notification)
        {
            var player = notification.Body as Player;
            if (App.getAccount(getAppId()).Id == player.Id) updateView();
        }

        private void onStartSpeakingInTurn(INotification notification)
        {
            updateView();
        }

        private void onMyRoleInfo(INotification notification)
        {
            updateView();
        }

        /// <summary>
        /// The local ready flag is flipped first and the new value is sent. For example, false
        /// becomes true and ready(true) is sent.
        /// </summary>
        private void OnClickReadyButton()
        {
            var account = App.getAccount(getAppId());
            if (account.getReady()) account.setReady(false);
            else account.setReady(true);
            var proxy = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
            proxy.ready(account.getReady());
        }

        private void OnClickGuoMaiButton()
        {
            var room = App.getRoom(App.APP_ID);
            var account = App.getAccount(App.APP_ID);
            // Ending a turn is sent while this account speaks in turn, or during an expedition while
            // it is ON_GO; clicks at other times are ignored.
            if ((room.GetState().Id() == RoomState.TEAM && account.GetState().Id() == PlayerState.SPEAKING)
                || (room.GetState().Id() == RoomState.EXPEDITION && account.GetState().Id() == AccountState.ON_GO))
            {
                var proxy = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
                proxy.speakOverInGame();
            }
        }

        /// <summary>
        /// Covers every state-dependent button; danmuButton is not touched and stays visible.
        /// </summary>
        public void hideAllButton()
        {
            hideReadyButton();
            hideSpeakInIdleButton();
            hideLizuoButton();
            hideCommitButton();
            hideYanMaiButton();
            hideXianDaoButton();
            hideGuoMaiButton();
            hideMuteButton();
            hideSendButton();
            hideTalkButton();
            hideKaihuangButton();
        }

        public void hideKaihuangButton()
        {
            kaihuanButton.gameObject.SetActive(false);
        }

        public void showKaihuanButton()
        {
            kaihuanButton.gameObject.SetActive(true);
        }

        /// <summary>
        /// Hides SpeakInGameButton, which is the mute toggle.
        /// </summary>
        public void hideMuteButton()
        {
            SpeakInGameButton.gameObject.SetActive(false);
        }

        public void showSpeakInGameButton()
        {
            SpeakInGameButton.gameObject.SetActive(true);
        }

        private void onAssassinate(INotification notification)
        {
            updateView();
        }

        private void onStartAssassinate(INotification notification)
        {
            updateView();
        }

        private void onIdle(INotification notification)
        {
            updateView();
        }

        private void onGameover(INotification notification)
        {
            updateView();
        }

        private void onStopMVPVote(INotification notification)
        {
            updateView();
        }

        private void onFairyCheckStop(INotification notification)
        {
            updateView();
        }

        /// <summary>
        /// Restarts the countdown from the room's EventTime and TotalTime instead of rebuilding the
        /// buttons.
        /// </summary>
        private void onSpeech(INotification notification)
        {
            var room = App.getRoom(getAppId());
            DountDownCircle.reset(room.EventTime, room.TotalTime);
        }

        private void onFairyCheckStart(INotification notification)
        {
            updateView();
        }

        private void onStartVote(INotification notification)
        {
            updateView();
        }

        private void onStartExpedtion(INotification notification)
        {
            updateView();
        }

        private void onStopVote(INotification notification)
        {
            updateView();
        }

        private void onNewMission(INotification notification)
        {
            updateView();
        }

        private void onStopExpedition(INotification notification)
        {
            updateView();
        }


        private void onStartSelectTeam(INotification notification)
        {
            updateView();
        }

        /// <summary>
        /// Only the commit button changes here; the other buttons keep their state until the next
        /// full refresh.
        /// </summary>
        private void onCommitSelectTeam(INotification notification)
        {
            hideCommitButton();
        }

        public void showXianDaoButton()
        {
            _xiandaoButton.gameObject.SetActive(true);
        }

        private void hideReadyButton()
        {
            _readyButton.gameObject.SetActive(false);
        }

        public void showReadyButton()
        {
            _readyButton.gameObject.SetActive(true);
        }

        private void hideSpeakInIdleButton()
        {
            SpeakInIdleButton.gameObject.SetActive(false);
        }

        public void showCommitButton()
        {
            commitButton.gameObject.SetActive(true);
        }

        private void hideCommitButton()
        {
            commitButton.gameObject.SetActive(false);
        }

        public void hideYanMaiButton()
        {
            YanMaiButton.gameObject.SetActive(false);
        }

        public void showYanMaiButton()
        {
            YanMaiButton.gameObject.SetActive(true);
        }

        /// <summary>
        /// The selected look mirrors the account state: deselected when NORMAL, selected otherwise,
        /// so the toggle shows whether idle speech is active.
        /// </summary>
        public void showSpeakInIdleButton()
        {
            SpeakInIdleButton.gameObject.SetActive(true);
            if (App.getAccount(getAppId()).GetState().Id() == AccountState.NORMAL)
                SpeakInIdleButton.Deselect();
            else SpeakInIdleButton.Select();
        }

        public void hideXianDaoButton()
        {
            _xiandaoButton.gameObject.SetActive(false);
        }


        public void hideGuoMaiButton()
        {
            GuoMaiButton.gameObject.SetActive(false);
        }

        public void showGuoMaiButton()
        {
            GuoMaiButton.gameObject.SetActive(true);
        }

        private void onGamePrepared(INotification notification)
        {
            updateView();
        }

        private void onReady(INotification notification)
        {
            updateView();
        }

        private void onCancelReady(INotification notification)
        {
            updateView();
        }

        private void onEndSpeak(INotification notification)
        {
            updateView();
        }

        private void onStartSpeak(INotification notification)
        {
            updateView();
        }

        private void onStandup(INotification notification)
        {
            updateView();
        }

        private void onSitdown(INotification notification)
        {
            updateView();
        }

        /// <summary>
        /// Same countdown reset as onSpeech, exposed so the room state can call it while updating
        /// this bar.
        /// </summary>
        public void initSpeakTime()
        {
            var room = App.getRoom(getAppId());
            DountDownCircle.reset(room.EventTime, room.TotalTime);
        }

        /// <summary>
        /// Selected while the account is SPEAKING, so the toggle shows whether it is currently in
        /// the line.
        /// </summary>
        public void showLineUpButton()
        {
            LineupButton.gameObject.SetActive(true);
            if (App.getAccount(getAppId()).GetState().Id() == AccountState.SPEAKING)
                LineupButton.Select();
            else LineupButton.Deselect();
        }

        public void hideSendButton()
        {
            sendButton.gameObject.SetActive(false);
        }
        public void showSendButton()
        {
            sendButton.gameObject.SetActive(true);
        }

        /// <summary>
        /// Hides LineupButton, the button that showLineUpButton reveals.
        /// </summary>
        public void hideTalkButton()
        {
            LineupButton.gameObject.SetActive(false);
        }
    }
}
