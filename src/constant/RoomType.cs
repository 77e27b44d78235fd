/*
 * Numbers 1, 2 and 3 stand for the TEMP, SYSTEM and LEAGUE room kinds.
 */
namespace com.avalon.constant
{
	public class RoomType
	{
		public static int TEMP = 1;
		public static int SYSTEM = 2;
		public static int LEAGUE = 3;

		public RoomType()
		{
		}
	}
}
