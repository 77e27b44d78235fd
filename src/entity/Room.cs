/*
 * Holds the live state of one game room: seated players, viewers, a mic queue, at most five
 * missions, a message log capped at 100 entries, checkers and the current phase state object. A
 * one-second repeating timer counts EventTime down to zero on a timer thread, while other code
 * sets it when a phase starts; both writes go through one lock. Each new message is appended to
 * the log and, unless Loom reports a pause, sent through the PureMVC facade for this appId as
 * ON_NEW_MESSAGE, which TextAreaMediator listens for. Lookups by id search viewers before seated
 * players.
 */
using script.avalon.ext.com.avalon.state;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using com.avalon.state;
using com.avalon.entity;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using com.avalon.utils;
using com.avalon.constant;
using com.game.utils;

namespace com.avalon.entity
{
    public class Room
    {
        private int id;

        private string name;

        private string des;

        private Timer _timer;

        /// <summary>
        /// Seated players; removePresent(int) and findPlayerFromPresentByIndex match on each
        /// player's Index, not on list position.
        /// </summary>
        private List<Player> _presents;

        private List<Player> _viewer;

        private List<Mission> _missions;

        private List<Player> _micQueue;

        private AbsRoomState _state;

        private List<MessageItem> _messages;

        /// <summary>
        /// Seconds left in the current phase, counted down by Timer_TimesUp.
        /// </summary>
        private int eventTime;

        private readonly object eventTimeLock = new object();

        private List<Checker> _checkers;

        /// <summary>
        /// Selects which PureMVC facade instance addMessage notifies.
        /// </summary>
        private string appId;


        /// <summary>
        /// The timer starts here, so the countdown runs from construction until stopTimer disposes
        /// it.
        /// </summary>
        public Room(string appId)
        {
            this.appId = appId;
            this._checkers = new List<Checker>();
            this._messages = new List<MessageItem>();
            this._presents = new List<Player>();
            this._viewer = new List<Player>();
			this._micQueue = new List<Player>();
            _missions = new List<Mission>();
            createTimer();
        }

        public int EventTime
        {
            get { return eventTime; }
            // Timer_TimesUp writes this property while already holding eventTimeLock; Monitor
            // locks are reentrant on one thread, so the nested lock here does not block.
            set { lock (eventTimeLock) { eventTime = value; } }
        }

        public Player Fairy
        {
            get { return _fairy; }
            set { _fairy = value; }
        }

        private void createTimer()
        {
            // System.Timers raises Elapsed on a thread-pool thread, and AutoReset makes it fire
            // every 1000 ms rather than once.
            _timer = new Timer(1000);
            _timer.Elapsed += Timer_TimesUp;
            _timer.AutoReset = true;
            _timer.Start();
        }

        /// <summary>
        /// Stops the countdown of a room that is replaced or removed, so its timer no longer keeps it alive.
        /// </summary>
        public void stopTimer()
        {
            _timer.Dispose();
        }

        private void Timer_TimesUp(object sender, ElapsedEventArgs e)
        {
            // The main thread may set EventTime for a new phase meanwhile; the lock keeps the
            // countdown from writing back the old value less one over it.
            lock (eventTimeLock)
            {
                // Clamps at zero: EventTime 3 becomes 2, 1, 0 on three ticks and then stays 0, and
                // a negative value set from outside is reset to 0.
                if (EventTime <= 0)
                {
                    EventTime = 0;
                    return;
                }
                EventTime = EventTime - 1;
            }
        }

        /// <summary>
        /// Removes only the first match, viewers first, and returns the removed instance or null;
        /// returning right after Remove leaves the loop before the enumerator would see the changed
        /// list.
        /// </summary>
        public Player removePlayer(int playerId)
        {
            foreach (Player p in _viewer)
            {
                if (p.Id == playerId)
                {
                    _viewer.Remove(p);
                    return p;
                }
            }
            foreach (Player p in _presents)
            {
                if (p.Id == playerId)
                {
                    _presents.Remove(p);
                    return p;
                }
            }
            return null;
        }

        /// <summary>
        /// Removes by reference; the int overload below matches by Id instead.
        /// </summary>
        public void removeViewer(Player player)
        {
            _viewer.Remove(player);
        }

        public void removeViewer(int id)
        {
            foreach (Player p in _viewer)
            {
                if (p.Id == id)
                {
                    _viewer.Remove(p);
                    return;
                }
            }
        }

        public void addViewer(Player player)
        {
            _viewer.Add(player);
        }

        /// <summary>
        /// Matches by id and removes the seated instance, which may be another object than the given one.
        /// </summary>
        public void removePresent(Player player)
        {
            foreach (Player p in _presents)
            {
                if (p.Id == player.Id)
                {
                    _presents.Remove(p);
                    return;
                }
            }
        }

        /// <summary>
        /// The argument is a seat Index, not a position in the list.
        /// </summary>
        public void removePresent(int index)
        {
            foreach (Player p in _presents)
            {
                if (p.Index == index)
                {
                    _presents.Remove(p);
                    return;
                }
            }
        }

        /// <summary>
        /// Clears the Fairy and resets each seated player; viewers are left alone. Players stay in
        /// the room, while resetLastGameResult clears missions, messages, checkers and the mic
        /// queue.
        /// </summary>
        public void resetPlayer()
        {
            Fairy = null;
            foreach (Player p in _presents)
            {
                p.reset();
            }
        }

        public void resetLastGameResult()
        {
            _missions.Clear();
            _messages.Clear();
            _checkers.Clear();
			_micQueue.Clear();
        }

        /// <summary>
        /// A player whose id is in both lists is returned from the viewers.
        /// </summary>
        public Player findPlayer(int playerId)
        {
            foreach (Player p in _viewer)
            {
                if (p.Id == playerId)
                {
                    return p;
                }
            }
            foreach (Player p in _presents)
            {
                if (p.Id == playerId)
                {
                    return p;
                }
            }
            return null;
        }

		/// <summary>
		/// roomId is stored in the message's data under the key "roomId".
		/// </summary>
		public void addKaiHuangMsg(int roomId, string RoomName, int Count)
		{
			// Uses the system sender as the player; the room id is attached so the message's
			// handler can look it up later.
			MessageItem message = new MessageItem(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MessageUtils.Instance().getMessage("mes1032", RoomName, Count.ToString()), MSGType.KAIHUANG);
			message.putData("roomId", roomId);
			addMessage(message);
		}

	    /// <summary>
	    /// Resolves the text by message id and args, then goes through addMessage, so the message
	    /// is both logged and broadcast.
	    /// </summary>
	    public void addMsg(Player player, MSGType type, string id, params string[] args)
		{
			addMessage(player, type, MessageUtils.Instance().getMessage(id, args));
		}

        public Player findPlayerFromViewer(int playerId)
        {
            foreach (Player p in _viewer)
            {
                if (p.Id == playerId)
                {
                    return p;
                }
            }
            return null;
        }

        public Player findPlayerFromPresentById(int playerId)
        {
            foreach (Player p in _presents)
            {
                if (p.Id == playerId)
                {
                    return p;
                }
            }
            return null;
        }

        public List<Checker> Checkers
        {
            get { return _checkers; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Des
        {
            get { return des; }
            set { des = value; }
        }

        public AbsRoomState GetState()
        {
            return _state;
        }

        /// <summary>
        /// Builds a fresh state object for each recognised phase constant; any other value leaves
        /// the current state unchanged.
        /// </summary>
        public void SetState(int value)
        {
            switch (value)
            {
                case AbsRoomState.IDLE:
                    _state = new script.avalon.ext.com.avalon.state.RoomIdleState();
                    break;
                case AbsRoomState.PREPARE:
                    _state = new script.avalon.ext.com.avalon.state.RoomPrepareState();
                    break;
                case AbsRoomState.FAIRY_CHECK:
                    _state = new script.avalon.ext.com.avalon.state.RoomFairyCheckState();
                    break;
                case AbsRoomState.SPEAKING_IN_TURN:
                    _state = new script.avalon.ext.com.avalon.state.RoomSpeakingInTurnState();
                    break;
                case AbsRoomState.VOTE:
                    _state = new script.avalon.ext.com.avalon.state.RoomVoteState();
                    break;
                case AbsRoomState.SELECT_TEAM:
                    _state = new script.avalon.ext.com.avalon.state.RoomSelectTeamState();
                    break;
                case AbsRoomState.MVP_VOTE:
                    _state = new script.avalon.ext.com.avalon.state.RoomMVPVoteState();
                    break;
				case AbsRoomState.EXPEDITION:
					_state = new script.avalon.ext.com.avalon.state.RoomExpeditionState();
					break;
				case AbsRoomState.ASSASSINATE:
					_state = new script.avalon.ext.com.avalon.state.RoomAssassinateState();
					break;
                default:
                    break;
            }
        }

        public GameResult gameOver { get; set; }

        public int Id { get; set; }

        public int Level { get; set; }

        public bool enableSelectRole { get; set; }

        public int TotalTime { get; set; }

        public string gameId { get; set; }

        /// <summary>
        /// The index is a list position; anything outside 0 to missionCount() - 1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Mission getMission(int index)
        {
            return _missions[index];
        }

        public int missionCount()
        {
            return _missions.Count;
        }

        public Mission newMission()
        {
            // Allows five missions at most: with five stored, Count > 4 and null is returned.
            if (_missions.Count > 4)
            {
                return null;
            }
            // The mission gets the current seated count and its own position, 0 for the first
            // mission.
            Mission mission = new Mission(getPresents().Count, _missions.Count);
            mission.Result = GameResult.PENDING;
            _missions.Add(mission);
            return mission;
        }
        private void addMessage(Player player, MSGType type, string msg)
        {
            MessageItem message = new MessageItem(player, msg, type);
            addMessage(message);
        }

        private void addMessage(MessageItem message)
        {
            _messages.Add(message);
            // The 101st message drops the oldest one, so the log never holds more than 100.
            if (_messages.Count > 100)
            {
                _messages.RemoveAt(0);
            }
            // The log is updated even while paused, so TextAreaMediator can rebuild the full list
            // from Messages on resume.
            if (Loom.getInstance().pause) {
                return;
            }
            Facade.Instance(appId).SendNotification(AvalonConstants.ON_NEW_MESSAGE, message);
        }

        public List<MessageItem> Messages
        {
            get { return _messages; }
        }

        /// <summary>
        /// 房间未加密,为“”；加密则为密码
        /// </summary>
        public string Pwd { get; set; }

        public int League { get; set; }

        public int Type { get; set; }

        public int MaxPlayerCount { get; set; }

        private Player _fairy;

        public List<Player> getViewer()
        {
            return _viewer;
        }

        public List<Player> getPresents()
        {
            return _presents;
        }

        public void addPresent(Player player)
        {
            _presents.Add(player);
        }

        public Player findPlayerFromPresentByIndex(int index)
        {
            foreach (Player player in _presents)
            {
                if (index == player.Index)
                {
                    return player;
                }
            }
            return null;
        }

        /// <summary>
        /// The most recently created mission, or null before the first one.
        /// </summary>
        public Mission getCurrentMission()
        {
            if (_missions.Count == 0)
            {
                return null;
            }
            return _missions[_missions.Count - 1];
        }

        public void pushCheck(Checker checker)
        {
            _checkers.Add(checker);
        }

        public List<Player> MicQueue
        {
            get { return _micQueue; }
            // The setter replaces the whole list; later calls act on the new list.
            set { _micQueue = value; }
        }

        /// <summary>
        /// Matches by id and removes the queued instance.
        /// </summary>
        public void removeMicQueue(Player player)
        {
            foreach (Player p in _micQueue)
            {
                if (player.Id == p.Id)
                {
                    _micQueue.Remove(p);
                    return;
                }
            }
        }

        public void addMicQueue(Player player)
        {
            // The duplicate check uses List.Contains and the default equality for Player, while
            // removeMicQueue matches by Id.
            if (_micQueue.Contains(player))
            {
                return;
            }
            _micQueue.Add(player);
        }
    }
}
