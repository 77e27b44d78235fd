using UnityEngine;
using DG.Tweening;
namespace com.avalon.constant
{
	/// <summary>
	/// League level numbers. They serve as indexes into Config.LeagueLevelName.
	/// </summary>
	public class LeagueLevel
	{
		public static int  level0 = 0;
		public static int  level1 = 1;
		public static int  level2 = 2;
		public static int  level3 = 3;
		public static int  level4 = 4;
		public static int  level5 = 5;
	}
}
