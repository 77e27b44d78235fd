/*
 * Numbers 1, 2 and 3 stand for the login, lobby and room scenes.
 */
namespace com.avalon.constant
{
	public class SceneName
	{
		public static int LOGIN_SCENE = 1;
		public static int LOBBY_SCENE = 2;
		public static int ROOM_SCENE = 3;
		public SceneName()
		{
		}
	}
}
