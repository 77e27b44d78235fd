/*
 * Holds process-wide settings as static members: hosts and ports, login tokens, fees and rates,
 * sound levels and game setup tables. The URL getters rebuild their result from staticHost on
 * every read, so they follow any later change to it. MemberCount and roles are both keyed by
 * player count from 5 to 10. MemberCount gives five team sizes, and the role list for each count
 * holds exactly that many roles, each list extending the previous one by one role. For example, 8
 * players gives team sizes 3, 4, 4, 5, 5 and eight roles.
 */
using System.Collections.Generic;

namespace com.avalon.constant
{
	public class Config
	{
		public static string SHARED_TO_WX_PAGE_URL { get; set; }

		public static string staticHost { get; set; }

		public static string AvatarUrl
		{
			get
			{
				// C# concatenation treats a null staticHost as empty, so the result is then just
				// the relative path. AvatarUrl and LeagueImg end without a slash, unlike GiftUrl,
				// NewsImgUrl and PhotoImgUrl.
				return staticHost + "/view/avatar";
			}
		}

		public static string LeagueImg
		{
			get
			{
				return staticHost + "/view/league";
			}
		}

		public static string GiftUrl
		{
			get
			{
				return staticHost + "/view/buff/";
			}
		}

		public static string NewsImgUrl
		{
			get
			{
				return staticHost + "/view/news/";
			}
		}

		public static string PhotoImgUrl
		{
			get
			{
				return staticHost + "/view/photo/";
			}
		}

		public static string httpHost;

		public static string ver;
		public static string socketHost { get; set; }

		public static int socketPort { get; set; }

		public static string rtmpHost { get; set; }
		public static int rtmpPort { get; set; }
	
		public static string code { get; set; }		
    
		public static string qqOpenId { get; set; }      

		public static int createLeagueDiamond { get; set; }
     
		public static string qqAccessToken { get; set; }
      
		public static string state { get; set; }

		public static int JobSelect { get; set; }

		public static string ServerVer { get; set; }

		public static int GoldenBroadcastFee { get; set; }
		public static int SilverBroadcastFee { get; set; }
		public static int BronzeBroadcastFee { get; set; }

		public static int CreateRoomFee { get; set; }

		public static int Speech { get; set; }

		public static int CoinRate { get; set; }

		public static int IsPay { get; set; }

		public static string ContactEmail { get; set; }

		public static string QQGroup { get; set; }

		public static string QQGroupIosKey { get; set; }

		public static string QQGroupAndroidKey { get; set; }

		/// <summary>
		/// DirtyWordList returns this same list object rather than a copy, so every caller fills
		/// and reads one shared instance.
		/// </summary>
		private static List<string> _dirtyWords = new List<string>();
		public static List<string> DirtyWordList { 
			get {
				return _dirtyWords;
			}
		}

		public static string persistentDataPath;
		public static string streamingAssetsPath;

		public static string AssetBundleGiftUrlRoot {
			get {
				// This is the GiftUrl prefix with an AssetBundle segment added.
				// AssetBundleAvatarUrlRoot below equals AvatarUrl plus a trailing slash.
				return (staticHost + "/view/buff/AssetBundle/");
			}
		}

		public static string AssetBundleAvatarUrlRoot {
			get {
				return (staticHost + "/view/avatar/");
			}
		}
		/// <summary>
		/// 是否登录()
		/// 0:不验证,1：验证
		/// </summary>
		public static int IsLogin;

		public static int Guest { get; set; }

		public static string ConfigTxtPath
		{
			get {
				// This path is fixed and does not depend on persistentDataPath or
				// streamingAssetsPath.
				return "/Assets/Scripts/avalon/avalon.ext/config.txt";
			}
		}
		/// <summary>
		/// It has six entries, at indexes 0 to 5, matching the LeagueLevel numbers. An index above
		/// 5 throws IndexOutOfRangeException.
		/// </summary>
		public static string[] LeagueLevelName = new string[]{"", "青铜", "白银", "黄金", "铂金", "钻石"};


		/// <summary>
		/// Per player count (5 to 10), the team size of each of the five missions.
		/// </summary>
		public static Dictionary<int, List<int>> MemberCount = new Dictionary<int, List<int>>{ 
			{ 5, new List<int>(){ 2, 3, 2, 3, 3 }},
			{ 6, new List<int>(){ 2, 3, 4, 3, 4 } },
			{ 7, new List<int>(){ 2, 3, 3, 4, 4 } },
			{ 8, new List<int>(){ 3, 4, 4, 5, 5 } },
			{ 9, new List<int>(){ 3, 4, 4, 5, 5 } },
			{ 10, new List<int>(){ 3, 4, 4, 5, 5 } }
		};

		public static float SoundValue { get;set; }
		public static float BGMValue { get;set; }


		public static string WeChatCS { get; set; }

		public static int LOGOUT = 0;
		public static string OPEN_PAGE = "OPEN";
		/// <summary>
		/// OPEN_ROOM starts as null, unlike OPEN_PAGE.
		/// </summary>
		public static string OPEN_ROOM = null;

		public static int OneSecond{
			get{
				return 30;
			}
		}

		public static int INVITER = 0;

		public static bool LOADED = false;
		/// <summary>
		/// key:人数<br />
		/// value:角色列表
		/// </summary>
		public static Dictionary<int, List<Role>> roles = new Dictionary<int, List<Role>> {
			{5,new List<Role>
				{
					Role.森林智者,
					Role.圣晶守护者,
					Role.暗魔法师,
					Role.魔典守护者,
					Role.森林刺客,
				}
			},
			{6,new List<Role>
				{
					Role.森林智者,
					Role.圣晶守护者,
					Role.暗魔法师,
					Role.魔典守护者,
					Role.森林刺客,
					Role.森林暗使
				}
			},
			{7,new List<Role>
				{
					Role.森林智者,
					Role.圣晶守护者,
					Role.暗魔法师,
					Role.魔典守护者,
					Role.森林刺客,
					Role.森林暗使,
					Role.森林使者
				}
			},
			{8,new List<Role>
				{
					Role.森林智者,
					Role.圣晶守护者,
					Role.暗魔法师,
					Role.魔典守护者,
					Role.森林刺客,
					Role.森林暗使,
					Role.森林使者,
					Role.森林啄木鸟
				}
			},
			{9,new List<Role>
				{
					Role.森林智者,
					Role.圣晶守护者,
					Role.暗魔法师,
					Role.魔典守护者,
					Role.森林刺客,
					Role.森林暗使,
					Role.森林使者,
					Role.森林啄木鸟,
					Role.森林魔女
				}
			},
			{10,new List<Role>
				{
					Role.森林智者,
					Role.圣晶守护者,
					Role.暗魔法师,
					Role.魔典守护者,
					Role.森林刺客,
					Role.森林暗使,
					Role.森林使者,
					Role.森林啄木鸟,
					Role.森林魔女,
					Role.森林致死雨
				}
			}
		};

		public static string DEVICE;

		/// <summary>
		/// Every member is static, so an instance carries no state of its own.
		/// </summary>
		public Config()
		{
		}
	}
}
