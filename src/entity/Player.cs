/*
 * Holds a player's identity, currencies, statistics and per-game state. Server data arrives as
 * LitJson JsonData through copyFrom, which fills identity and lobby fields and turns the numeric
 * state into an AbsPlayerState object through SetState. The other copyFrom overload copies only
 * statistics between two Player objects. reset clears per-game fields such as readiness, role, tag
 * and check target, while Index, Score and RoomId survive it. Local file paths for the head image
 * and the avatar are derived from Id and the avatar's FileName.
 */
using com.avalon.constant;
using com.avalon.state;
using LitJson;
using UnityEngine;
using script.avalon.ext.com.avalon.state;

namespace com.avalon.entity
{
    public class Player
    {

        private int id;
        private string _nickname;
        private int level;
        private int _diamonds;
        private int _coin;
        private AbsPlayerState _state;
        private bool ready;

        /// <summary>
        /// Index starts at -1 rather than 0, and reset does not set it back.
        /// </summary>
        private int index = -1;
        private int _score;
        private Role _role;
        private bool _isChecked;
        private Player _checkPlayer;
        private int roomId;
        private string rank;

        /// <summary>
        /// Each player gets its own empty MallItemVO, so copyFrom can write the avatar fields
        /// without a null check.
        /// </summary>
        private MallItemVO avatar = new MallItemVO();

        private byte sex;
        private string head;
        private int _YoN;
        private int _type;
        private Role _tag;
        /// <summary>
        /// Copies only these five statistics and currency values; identity, state and game fields
        /// are left as they are.
        /// </summary>
        public void copyFrom(Player player)
        {
            playscore = player.playscore;
            totalGames = player.totalGames;
            victoryGames = player.victoryGames;
            Score = player.Score;
            Diamonds = player.Diamonds;
        }

        public void copyFrom(JsonData playerData)
        {
            // The keys id, name, state, sex, leagueLevel, league, title and headImgUrl are read
            // without a Contains check, so the JSON must hold all of them; the other keys are
            // optional and leave the current value when absent.
            id = (int)playerData["id"];

            if (playerData.Contains("diamond"))
            {
                _diamonds = (int) playerData["diamond"];
            }

            if (playerData.Contains("saler"))
            {
                isSaler = (int)playerData["saler"];
            }
            if (playerData.Contains("gameTime"))
            {
                GameTime = (int) playerData["gameTime"];
            }

            if (playerData.Contains("coin"))
            {
                _coin = (int)playerData["coin"];
            }



            // ToString gives the text form whatever the JSON type, unlike the int and bool casts
            // around it.
            _nickname = playerData["name"].ToString();


            if (playerData.Contains("isReady"))
            {
                ready =(bool) playerData["isReady"];
            }

            if (playerData.Contains("score"))
            {
               Score = (int) playerData["score"];
            }

            SetState((int)playerData["state"]);
            // JsonData converts to int, not byte, so the value is cast through int and then
            // narrowed.
            sex = (byte)(int)playerData["sex"];
            if (playerData.Contains("manager"))
            {
                manager = (byte)(int)playerData["manager"];
            }

            if (playerData.Contains("online"))
            {
                Online = (bool)playerData["online"];
            }

            leagueLevel = (int)playerData["leagueLevel"];
            LeagueId = (int)playerData["league"];
            title = playerData["title"].ToString();
            head = playerData["headImgUrl"].ToString();
            // Only when avatarVO is present are the avatar's file name, item id and target version
            // replaced; fileName, id and version are then required inside it.
            if (playerData.Contains("avatarVO"))
            {
                JsonData jsonData = playerData["avatarVO"];
                avatar.FileName = jsonData["fileName"].ToString();
                avatar.ItemId = (int)jsonData["id"];
                avatar.TargetVersionNum = (int)jsonData["version"];
            }
        }

        public int GameTime
        {
            get;
            set;
        }

        public bool IsAction
        {
            get;
            set;
        }

        public int Score
        {
            get { return _score; }
            set { _score = value; }
        }

        public byte manager
        {
            get;
            set;
        }

        public string title
        {
            get;
            set;
        }

        public int leagueLevel
        {
            get;
            set;
        }

  



        /// <summary>
        /// Defaults to true, so a player counts as online unless the JSON sends online as false.
        /// </summary>
        public bool Online { get; set; } = true;

        public MallItemVO Avatar
        {
            get { return avatar; }
            set { avatar = value; }
        }

        public string Rank
        {
            get { return rank; }
            set { rank = value; }
        }

        public int RoomId
        {
            get { return roomId; }
            set { roomId = value; }
        }

       public int YoN
        {
            get { return _YoN; }
            set { _YoN = value; }
        }

        public Player CheckPlayer
        {
            get { return _checkPlayer; }
            set { _checkPlayer = value; }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }

        public bool talking
        {
            get;
            set;
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int Coin
        {
            get { return _coin; }
            set { _coin = value; }
        }

        public string PersistentHeadDataPath
        {
            get
            {
                // The head file is named after Id, e.g. Id 42 gives the persistent data path, a
                // separator, then 42.png; only the Windows player uses a backslash.
                return Application.platform == RuntimePlatform.WindowsPlayer ?
                    Config.persistentDataPath + "\\" + Id + ".png" :
                    Config.persistentDataPath + "/" + Id + ".png";
            }
        }

        public string PersistentAvatarDataPath
        {
            get
            {
                // Uses the avatar FileName as is, with no extension added; a null name joins as
                // empty.
                return Application.platform == RuntimePlatform.WindowsPlayer ?
                         Config.persistentDataPath + "\\" + avatar.FileName :
                         Config.persistentDataPath + "/" + avatar.FileName;
            }
        }

        public string Head
        {
            get { return head; }
            set { head = value; }
        }

        public Role Role
        {
            get { return _role; }
            set { _role = value; }
        }

        public byte Sex
        {
            get { return sex; }
            set { sex = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public string Nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }

        public int Diamonds
        {
            get { return _diamonds; }
            set { _diamonds = value; }
        }

        public bool killed { get; set; }

        /// <summary>
        /// Readiness lives in a private field reached through getReady and setReady, and both
        /// copyFrom with isReady and reset also change it.
        /// </summary>
        public bool getReady()
        {
            return ready;
        }

        public void setReady(bool b)
        {
            ready = b;
        }

        public void reset()
        {
            // Clears what one game sets and leaves identity, Index, Score and RoomId in place;
            // IsAction is set to true, not false.
            ready = false;
            this.IsAction = true;
            _role = Role.NONE;
            _tag = Role.NONE;
            _isChecked = false;
            this.CheckPlayer =null;
        }

        public AbsPlayerState GetState()
        {
            return _state;
        }

        public void SetState(int id)
        {
            // An id with no matching case leaves the previous state object in place, and each
            // matching call creates a new state instance.
            switch (id)
            {
                case AbsPlayerState.IDLE: _state = new PlayerIdleState(); break;
                case AbsPlayerState.VOTE: _state = new PlayerVoteState(); break;
                case AbsPlayerState.SELECT_TEAM: _state = new PlayerSelectTeamState(); break;
                case AbsPlayerState.IN_GAME: _state = new PlayerInGameState(); break;
                case AbsPlayerState.IN_IDLE_SPEAK: _state = new PlayerIdleSpeakState(); break;
                case AbsPlayerState.EXPEDITION: _state = new PlayerExpeditionState(); break;
                case AbsPlayerState.FAIRY_CHECK: _state = new PlayerFairyCheckState(); break;
                case AbsPlayerState.ASSASSINATE: _state = new PlayerAssassinateState(); break;
                case AbsPlayerState.IN_GAME_SPEAK: _state = new PlayerInGameSpeakState(); break;
                case AbsPlayerState.WAITING_GAME: _state = new PlayerWaitingState(); break;
                case AbsPlayerState.LINE_UP: _state = new PlayerLineUpState(); break;
            }
        }

        public int Charm { get; set; }

        public int playscore { get; set; }

        public int totalGames { get; set; }

        public int victoryGames { get; set; }
        public int mvp { get; set; }
        public int LeagueId { get; set; }

        public int isSaler { get; set; }

        public int merlinVictory { get; set; }

        public int percivalVictory { get; set; }

        public int mordredVictory { get; set; }

        public int morganaVictory { get; set; }

        public int oberonVictory { get; set; }

        public int assassinVictory { get; set; }

        public int loyalVictory { get; set; } // loyal_servant

        public int henchmenVictory { get; set; }

        public int Cost { get; set; } // 金額

        public override string ToString()
        {
            // Returns the object's hash code as text, not any player field, so two Player objects
            // with the same Id usually print differently.
            return base.GetHashCode().ToString();
        }
        // Player.Type of the system sender (PlayerType.System).
        public const int SYSTEM_PLAYER_ID = 2;
        /// <summary>
        /// Creates an otherwise empty player whose Type defaults to 2, the same value as
        /// SYSTEM_PLAYER_ID.
        /// </summary>
        public static Player newInstanc(int type=2) {
            return new Player{Type = type};
        }
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public Role Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// LeagueName and Title are separate auto-properties; the JSON copyFrom fills the
        /// lower-case title, not Title.
        /// </summary>
        public string LeagueName { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// The same value as Score, under the name some commands and rows use.
        /// </summary>
        public int score { get { return Score; } set { Score = value; } }
    }
}
