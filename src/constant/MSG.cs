/*
 * Holds user-facing strings that are sent as HINT_INFO bodies.
 */
namespace com.avalon.constant
{
	public class MSG
	{
		public static string NETWORK_ERROR = "网络异常";
		public static string DoNotHaveEnoughCoin = "没有足够的金币";
		public static string DoNotHaveEnoughDiamond = "没有足够的钻石";
	}
}
