/*
 * Lists the integer message codes for server requests and replies. Codes under the gateway heading
 * run from 1 to 231, codes under the lobby heading start at 1000, and one code sits at 2080. No
 * two fields share a value, but values are not in declaration order, so a new code must be checked
 * against the whole class. The fields mix const and static non-readonly ints: only the const ones
 * can be switch case labels, and the static ones can be reassigned at run time.
 */
namespace com.avalon.constant
{
	public class Protocol
	{
		//GATEWAY API
		internal static int GET_PLAYER_INFO = 3;
		/// <summary>
		/// Gateway fields are internal, so only code in the same assembly sees them. REPEAT_COMMIT
		/// is the one public field under this heading.
		/// </summary>
		internal static int VERIFY_APP_STORE_PAY = 4;
		internal static int WE_CHAT_PAY = 5;
		/// <summary>
		/// The const codes 1 and 2 are interleaved with the static fields numbered 4 to 6.
		/// </summary>
		internal const int WECHAT_LOGIN = 1;
		internal static int LOGIN_QQ = 6;
		internal const int LOGIN_GUEST = 2;
		internal const int LOAD_MY_INFO = 7;
		public static int REPEAT_COMMIT = 8;
		internal const int USE_AVATAR = 9;
		internal const int BUY_AVATAR = 10;
		internal const int LOAD_AVATAR_LIST = 11;
		internal const int CHANGE_GENDER = 13;
		internal const int LIST_ITEM = 14;
		internal const int ERROR_MESSAGE = 15;
		internal const int CHANGE_TITLE = 16;
		internal const int LOAD_SIGN_IN_DATA = 17;
		internal const int LOGIN_APPLE = 19;
		internal const int LOAD_DAILY_TASK = 22;
		internal const int LOAD_PLAYER_LIVING_SOCIAL = 23;
		internal const int SEND_DEVICE = 25;
		internal const int UPDATE_LEAGUE_MEMBER_PRIVILEGE = 26;
		internal const int APPLY_LEAGUE = 27;
		internal const int GET_DAILY_TASK_PRIZE = 33;
		internal static int GET_GAME_RESULT_BY_ID = 35;
		internal static int GET_ONLINE_GAME_PRIZE = 37;
		internal static int SEND_PHOTO_MESSAGE = 38;
		internal static int LOAD_PHOTO_MESSAGE = 39;
		internal static int REMOVE_PHOTO_MESSAGE = 40;
		internal static int TRANSFORM_HISTORY = 41;
		internal static int TRANSFORM = 42;
		internal static int LOAD_LEAGUE_INFO = 43;
		internal static int SIGN = 44;
		internal const int LOAD_LEAGUE_LIST = 61;
		internal const int LOAD_LEAGUE_DETAIL_INFO = 62;
		internal const int GET_LEAGUE_MEMBER_LIST = 63;
		internal static int LOAD_LEAGUE_ROOM_LIST_INFO = 64;
		internal static int LOAD_LEAGUE_REQUEST_MEMBER = 66;
		internal static int LOAD_MY_LEAGUE_LEVEL = 72;
		internal const int UPDATE_LEAGUE_INFO = 79;
		internal const int CREATE_LEAGUE = 80;
		internal const int DELETE_LEAGUE_MEMBER = 81;
		internal const int DEAL_WITH_NEW_MEMBER_REQUEST = 82;
		internal const int QUIT_LEAGUE = 89;
		internal const int CREATE_ROOM = 90;
		/// <summary>
		/// GET_ORDER is 78 but declared after 90. Likewise ACCEPT_FRIENDSHIP_REQUEST (126) follows
		/// 160, and LOAD_CONFIG (229) and UNLOGIN (230) follow READ_PERSONAL_INFO (231).
		/// </summary>
		internal static int GET_ORDER = 78;
		internal static int GET_GAME_RESULT_LIST = 98;
		internal const int GET_FRIEND_LIST = 116;
		internal const int GET_FRIENDSHIP_REQUEST_LIST = 117;
		internal const int DELETE_FRIEND = 123;
		internal static int GET_GIFT_LIST = 156;
		internal static int GET_NEWS_LIST = 160;
		internal const int ACCEPT_FRIENDSHIP_REQUEST = 126;
		internal static int GET_PERSONAL_INFO_LIST = 226;
		internal static int READ_PERSONAL_INFO = 231;
		internal const int LOAD_CONFIG = 229;
		internal const int UNLOGIN = 230;

		//LOBBY API
		public static int LOGOUT = 1000;
		/// <summary>
		/// Lobby fields are all public static and none is const, so code that branches on them
		/// needs if-chains or a lookup rather than case labels.
		/// </summary>
		public static int LOGIN = 1001;
		public static int JOIN_ROOM = 1002;
		public static int BEGIN_SELECT_TEAM = 1003;
		public static int GAME_PREPARED = 1004;
		public static int READY = 1005;

		public static int ROBOT = 1006;
		public static int SITDOWN = 1007;
		public static int STANDUP = 1008;
		public static int SPEAK_IN_IDLE = 1009;
		public static int SPEAK_OVER_IN_IDLE = 1010;
		public static int VOTE = 1011;
		public static int START_EXPEDTION = 1012;
		public static int NEW_MISSION = 1013;
		public static int MVP_VOTE = 1014;
		public static int SELECT_ROLE = 1015;
		public static int SPEAK_IN_GAME = 1016;
		public static int SPEAK_OVER_IN_GAME = 1017;
		public static int GAME_OVER = 1018;
		public static int START_SPEAKING_IN_TURN = 1019;
		public static int TAKE_SEAT = 1020;
		public static int START_VOTE = 1021;
		public static int STOP_VOTE = 1022;
		public static int END_SELECT_TEAM = 1023;
		public static int SEND_MESSAGE = 1024;
		public static int PLAYER_ROLE_INFO = 1025;
		public static int EXPEDTION = 1026;
		public static int STOP_EXPEDTION = 1027;
		public static int FAIRY_CHECK_START = 1028;
		public static int FAIRY_CHECK_STOP = 1029;
		public static int ASSASSINATE = 1030;
		public static int CHANGE_SEAT = 1031;
		public static int COMMIT_TEAM = 1032;
		public static int MY_ROLE_INFO = 1033;
		public static int GAME_START = 1034;
		public static int UPDATE_ROOM_STATUS = 1035;
		public static int PLAYER_LEAVE_ROOM = 1036;
		public static int PLAYER_JOIN_ROOM = 1037;
		public static int JOIN_LOBBY = 1038;
		public static int PLAYER_LEAVE_LOBBY = 1039;
		public static int PLAYER_JOIN_LOBBY = 1040;
		public static int REMOVE_ROOM = 1041;
		public static int PLAYER_LOGOUT = 1042;
		public static int MATCH = 1043;
		public static int CREATE_TEMP_ROOM = 1044;
		public static int PLAYER_TRUST = 1045;
		public static int CHECK_PLAYER_ROLE = 1046;
		public static int AGREE_ASSASSINATE = 1047;
		public static int START_ASSASSINATE = 1048;
		public static int REQUEST_ASSASSINATE = 1049;
		public static int HEART_BEAT = 1050;
		public static int HANG_UP = 1051;
		public static int ON_THE_TELEPHONE = 1052;
		public static int SET_TAG = 1053;
		public static int TIME_SYNCHRONIZE = 1054;
		//开黄腔
		public static int KAI_HUANG = 1055;

		//弹幕
		public static int DAN_MU = 1056;

		/// <summary>
		/// STOP_MVP_VOTE is 1068 yet is placed before REQUEST_ROOM_LIST (1057). The codes from 1057
		/// to 1072 appear out of numeric order across this block.
		/// </summary>
		public static int STOP_MVP_VOTE = 1068;
		public static int REQUEST_ROOM_LIST = 1057;
		public static int UPDATE_PLAYER_PROFILE = 1069;


		public static int OTHER_LOGIN = 1059;
		public static int DIAMOND_NOT_ENOUGH = 1060;
		public static int Kick_PLAYER = 1061;
		public static int SPEECH = 1062;

		public static int THROW_BUFF = 1063;
		public static int LEAVE_ROOM = 1064;
		public static int SEND_FRIENDSHIP_REQUEST = 1065;
		public static int HANDLE_REQUEST_FRIEND = 1066;
		public static int CHANGE_ROOM = 1067;
		/// <summary>
		/// CHANGE_NICKNAME is 1070, one past UPDATE_PLAYER_PROFILE (1069), which is declared
		/// further up.
		/// </summary>
		public static int CHANGE_NICKNAME = 1070;


		public static int LINE_UP = 1071;
		public static int LINE_DOWN = 1072;

		/// <summary>
		/// This is the only code outside both the gateway range and the 1000s, at 2080.
		/// </summary>
		public static int SEND_ME_QUITING_NOTICE = 2080;

	}
}
