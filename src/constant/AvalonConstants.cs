/*
 * Names the PureMVC notifications that commands, mediators and proxies pass to each other, plus
 * two user-facing strings and two numbers. PureMVC routes a notification by comparing its name
 * string, so each field's value decides who receives it, not the field's name. All members except
 * SUCCESS are static, non-readonly fields. They can therefore be reassigned at run time, and
 * unlike the const SUCCESS they cannot serve as switch case labels.
 */
namespace com.avalon.constant
{
    public class AvalonConstants
	{
		/// <summary>
		/// This is a static field, not a const, so any code can change it and every later reader
		/// sees the new value.
		/// </summary>
		public static int CostumeListPageSize = 20;
		// The code of a successful reply.
		public const int SUCCESS = 0;

		/// <summary>
		/// These two hold text shown to the user, not notification names. MSG.NETWORK_ERROR holds
		/// the same text as a separate field, so changing one does not change the other.
		/// </summary>
		public static string NETWORK_ERROR = "网络异常";
		public static string ACCOUNT_FORBIDDEN = "账号被封，请联系管理";


		public static string LOGIN = "LOGIN";
		public static string PLAYER_LOGOUT = "PLAYER_LOGOUT";
		public static string JOIN_ROOM = "JOIN_ROOM";
		public static string JOIN_LOBBY = "JOIN_LOBBY";
		public static string PLAYER_LEAVE_LOBBY = "PLAYER_LEAVE_LOBBY";
		public static string PLAYER_JOIN_LOBBY = "PLAYER_JOIN_LOBBY";
		public static string GAME_PREPARED = "GAME_PREPARED";
		public static string READY = "READY";
		public static string CANCEL_READY = "CANCEL_READY";
		public static string SITDOWN = "SITDOWN";
		public static string STANDUP = "STANDUP";
		public static string SPEECH = "SPEECH";
		public static string SPEAK_IN_IDLE = "SPEAK_IN_IDLE";
		public static string SPEAK_OVER_IN_IDLE = "SPEAK_OVER_IN_IDLE";
		public static string VOTE = "VOTE";
		public static string START_EXPEDTION = "START_EXPEDTION";
		/// <summary>
		/// Several fields carry a value that differs from the field name, as ON_COMMIT_TEAM_MEMBER
		/// does here. Listeners must match the value, and renaming the field alone changes nothing
		/// about routing.
		/// </summary>
		public static string ON_COMMIT_TEAM_MEMBER = "SELECT_TEAM_MEMBER";
		public static string ON_CHANGE_SEAT = "CHANGE_SEAT";
		public static string COMMIT_TEAM = "COMMIT_TEAM";
		public static string GAME_OVER = "GAME_OVER";
		/// <summary>
		/// SPEAK_IN_GAME and SPEAK_OVER_IN_GAME route under the values SPEAK and CANCEL_SPEAK.
		/// These are distinct from the values of SPEAK_IN_IDLE and SPEECH.
		/// </summary>
		public static string SPEAK_IN_GAME = "SPEAK";
		public static string SPEAK_OVER_IN_GAME = "CANCEL_SPEAK";

		public static string START_SELECT_TEAM = "START_SELECT_TEAM";
		public static string STOP_SELECT_TEAM = "STOP_SELECT_TEAM";
		public static string START_VOTE = "START_VOTE";
		public static string STOP_VOTE = "STOP_VOTE";

		public static string PLAYER_INFO = "PLAYER_INFO";
		public static string SEND_MESSAGE = "SEND_MESSAGE";
		/// <summary>
		/// PLAYER_ROLE_INFO routes under SEND_ROLE_INFO, and NEW_PLAYER_JOIN_ROOM below routes
		/// under NEW_PLAYER_JOIN.
		/// </summary>
		public static string PLAYER_ROLE_INFO = "SEND_ROLE_INFO";
		public static string EXPEDTION = "EXPEDTION";
		public static string STOP_EXPEDTION = "STOP_EXPEDTION";
		public static string FAIRY_CHECK_START = "FAIRY_CHECK_START";
		public static string FAIRY_CHECK_STOP = "FAIRY_CHECK_STOP";
		public static string ASSASSINATE = "ASSASSINATE";

		public static string AGREE_ASSASSINATE = "AGREE_ASSASSINATE";
		public static string REQUEST_ASSASSINATE = "REQUEST_ASSASSINATE";
		public static string START_ASSASSINATE = "START_ASSASSINATE";
		public static string IDLE = "IDLE";
		public static string MY_ROLE_INFO = "MY_ROLE_INFO";
		public static string NEW_PLAYER_JOIN_ROOM = "NEW_PLAYER_JOIN";
		public static string PLAYER_LEAVE_ROOM = "PLAYER_LEAVE_ROOM";


		public static string UPDATE_ROOM_STATUS = "UPDATE_ROOM_STATUS";
		public static string LOGOUT= "LOGOUT";

		public static string FAIRY_CHECK_RESULT = "FAIRY_CHECK_RESULT";



		public static string ON_CALL_WX_PAY = "ON_CALL_WX_PAY";
		public static string ON_CALL_WX_SHARED = "ON_CALL_WX_SHARED";
		public static string ON_CALL_WX_LOGIN = "ON_CALL_WX_LOGIN";
		public static string ON_APP_CHANGE_STATUS = "ON_APP_CHANGE_STATUS";
		public static string ON_PCM_DATA_RECEIVE = "ON_PCM_DATA_RECEIVE";
		public static string ON_NEW_MESSAGE = "ON_NEW_MESSAGE";
		public static string ON_ERROR = "ON_ERROR";

		public static string STOP_MVP_VOTE = "STOP_MVP_VOTE";

		/// <summary>
		/// ONLINE routes under the value TRUST.
		/// </summary>
		public static string ONLINE = "TRUST";

		/// <summary>
		/// The commands shown send HINT_INFO with a plain string body holding the text to display.
		/// </summary>
		public static string HINT_INFO = "HINT_INFO";
		public static string START_SPEAKING_IN_TURN = "START_SPEAKING_IN_TURN";

		public static string NEW_MISSION = "NEW_MISSION";

		public static string ROBOT = "ROBOT";
		public static string SELECT_ROLE = "SELECT_ROLE";

		public static string ON_CALL_QQ_LOGIN = "ON_CALL_QQ_LOGIN";
		public static string ON_BATTERY = "ON_BATTERY";
		public static string ON_NO_LOGIN = "ON_NO_LOGIN";
		/// <summary>
		/// This one routes under ON_CALL_ANDROID_IMAGE, not under its field name.
		/// </summary>
		public static string ON_CALL_READ_PHOTO = "ON_CALL_ANDROID_IMAGE";
		public static string ON_DOWNLOAD_INFO = "ON_DOWNLOAD_INFO";

		public static string UNLOGIN = "UNLOGIN";
		public static string VERSION_LOWER = "VERSION_LOWER";

		public static string ON_LOAD_CONFIG = "ON_LOAD_CONFIG";
		public static string LOAD_MY_INFO = "LOAD_MY_INFO";
		/// <summary>
		/// ON_UPDATE_ACCOUNT_INFO routes under ON_CHANGE_NICKNAME, and ON_LOAD_ITEM routes under
		/// ON_LOAD_COSTUME_INFO. A new constant must not reuse either string, or its listeners
		/// would also receive these notifications.
		/// </summary>
		public static string ON_UPDATE_ACCOUNT_INFO = "ON_CHANGE_NICKNAME";
		public static string ON_GET_ORDER = "ON_GET_ORDER";
		public static string ON_BROADCAST_MESSAGE = "ON_BROADCAST_MESSAGE";
		public static string ON_GET_FRIEND_LIST = "ON_GET_FRIEND_LIST";
		public static string ON_DELETE_FRIEND = "ON_DELETE_FRIEND";
		public static string ON_ACCEPT_FRIENDSHIP_REQUEST = "ON_ACCEPT_FRIENDSHIP_REQUEST";
		public static string ON_GET_GAME_RESULT_LIST = "ON_GET_GAME_RESULT_LIST";
		public static string ON_GET_DAILY_TASK_PRIZE = "ON_GET_DAILY_TASK_PRIZE";
		public static string ON_LOAD_DAILY_TASK = "ON_LOAD_DAILY_TASK";


		public static string ON_LOAD_ITEM = "ON_LOAD_COSTUME_INFO";
		public static string ON_LOAD_AVATAR_LIST = "ON_LOAD_AVATAR_LIST";
		public static string ON_BUY_AVATAR = "ON_BUY_AVATAR";
		public static string ON_USE_AVATAR = "ON_USE_AVATAR";
		public static string ON_SEND_MESSAGE = "ON_SEND_MESSAGE";
		public static string UPDATE_VIEWER_COUNT = "UPDATE_VIEWER_COUNT";
		public static string ON_GAME_START = "ON_GAME_START";
		public static string ON_GET_GAME_BY_ID = "ON_GET_GAME_BY_ID";
		public static string MVP_VOTE_ACTION = "MVP_VOTE_ACTION";
		public static string ON_VERIFY_APP_STORE_PAY = "ON_VERIFY_APP_STORE_PAY";
		public static string SET_TAG = "SET_TAG";
		public static string ON_SEIZE_SEAT = "ON_SEIZE_SEAT";
		/// <summary>
		/// KickCommand sends this with the kicked Player as body, before setting that player's
		/// state to EMPTY.
		/// </summary>
		public static string ON_KICK = "ON_KICK";
		/// <summary>
		/// CreateRoomCommand sends this with the new RoomItem as body, after adding it to the
		/// lobby. DestroyRoomCommand sends DESTROY_TEMP_ROOM with the int room id.
		/// </summary>
		public static string CREATE_TEMP_ROOM = "CREATE_TEMP_ROOM";
		public static string DESTROY_TEMP_ROOM = "DESTROY_TEMP_ROOM";
		public static string UPDATE_ROOM = "UPDATE_ROOM";
		/// <summary>
		/// MATCH_FAILED routes under the shorter value MATCH.
		/// </summary>
		public static string MATCH_FAILED = "MATCH";
		public static string NEW_MISSION_TO_LOBBY = "NEW_MISSION_TO_LOBBY";

		public static string ON_GIVE_GIFT = "ON_GIVE_GIFT";
		public static string REQUEST_FRIEND = "REQUEST_FRIEND";
		public static string ON_LOAD_LIVING_SOCIAL = "ON_LOAD_LIVING_SOCIAL";
		public static string ON_LOAD_LEAGUE_INFO = "ON_LOAD_LEAGUE_INFO";
		public static string MY_LEAGUE_LEVEL = "MY_LEAGUE_LEVEL";
		public static string OTHER_LOCATION_LOGIN = "OTHER_LOCATION_LOGIN";
		public static string ON_LOAD_LEAGUE_LIST = "ON_LOAD_LEAGUE_LIST";
		/// <summary>
		/// The body is a GameEvent holding id, founder, LeagueName, des, createTime, shili, image,
		/// memberCount, rank and rooms.
		/// </summary>
		public static string ON_LOAD_LEAGUE_DETAIL_INFO = "ON_LOAD_LEAGUE_DETAIL_INFO";
		/// <summary>
		/// This is sent with no body when the create-league code is 0. The other handled codes
		/// become HINT_INFO instead.
		/// </summary>
		public static string ON_CREATE_LEAGUE = "ON_CREATE_LEAGUE";
		/// <summary>
		/// The value is mixed-case, CREATE_League_ROOM, so a listener must use it exactly as
		/// written.
		/// </summary>
		public static string CREATE_LEAGUE_ROOM = "CREATE_League_ROOM";
		public static string REQUEST_ROOM_LIST = "REQUEST_ROOM_LIST";
		public static string GET_LEAGUE_MEMBER_LIST = "GET_LEAGUE_MEMBER_LIST";
		public static string GET_LEAGUE_MEMBER_REQUEST = "GET_LEAGUE_MEMBER_REQUEST";
		public static string ON_HANDLE_LEAGUE_REQUEST = "ON_HANDLE_LEAGUE_REQUEST";
		/// <summary>
		/// This one routes under ON_TAKE_REMOVE_MEMBER.
		/// </summary>
		public static string ON_REMOVE_LEAGUE_MEMBER = "ON_TAKE_REMOVE_MEMBER";
		public static string ON_QUIT_LEAGUE = "ON_QUIT_LEAGUE";
		public static string UPDATE_LEAGUE_MEMBER = "UPDATE_LEAGUE_MEMBER";
		public static string ON_GET_ONLINE_GAME_PRIZE = "ON_GET_ONLINE_GAME_PRIZE";
		public static string ON_GET_FRIEND_REQUEST_LIST = "ON_GET_FRIEND_REQUEST_LIST";
		public static string ON_LOAD_SIGN_IN = "ON_LOAD_SIGN_IN";
		public static string ON_SIGN = "ON_SIGN";
		public static string ON_DISCONNECTED = "ON_DISCONNECTED";
		public static string ON_LOAD_NEWS = "ON_LOAD_NEWS";
		public static string ON_GET_GAME_RESULT_BY_ID = "ON_GET_GAME_RESULT_BY_ID";
		public static string ON_GET_PERSONAL_INFO_LIST = "ON_GET_PERSONAL_INFO_LIST";
		public static string ON_OPEN_URL = "ON_OPEN_URL";
		public static string ON_WE_CHAT_PAY = "ON_WE_CHAT_PAY";
		public static string RECONNECTED = "RECONNECTED";
		public static string ON_KEEP_SILENT = "ON_KEEP_SILENT";

		/// <summary>
		/// LINE_UP and LINE_DOWN route under TALK and TALK_OVER. UPDATE_MIC_COUNT below adds an ON_
		/// prefix that its field name lacks.
		/// </summary>
		public static string LINE_UP = "TALK";
		public static string LINE_DOWN = "TALK_OVER";

		public static string UPDATE_MIC_COUNT = "ON_UPDATE_MIC_COUNT";
		public static string ON_GET_TRANSFORM_HISTORY_LIST = "ON_GET_TRANSFORM_HISTORY_LIST";

		public static string ON_TRANSFORM = "ON_TRANSFORM";
	}
}
