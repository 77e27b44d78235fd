/*
 * Handles the server's reply to a room-settings change. On code 0 it copies the packet's fields
 * into the current room, if one exists, and into the matching lobby entry, then sends
 * notifications so views can refresh. Codes 1 and 2 only show a hint text, and any other code does
 * nothing.
 */
namespace com.avalon.commander {
	//============================================================
	// <T>更新房间状态</T>
	//============================================================
	using PureMVC.Interfaces;
	using constant;
	using LitJson;
	using entity;
	public class UpdateRoomStatusCommander : AvalonBaseCommander {

		public override void  Execute(INotification notification)
		{
            com.game.core.JsonPacket jp = notification.Body as com.game.core.JsonPacket;
            int code = jp.GetInt(com.game.core.Constants.CODE);
            switch (code) {
                case 0:
                    int roomId = jp.GetInt("id");
                    int playerCount = jp.GetInt("count");
                    int round = jp.GetInt("round");
                    int state = jp.GetInt("status");
                    string name = jp.GetString("name");
                    string des = jp.GetString("des");
                    string password = jp.GetString("password");
                    int level = jp.GetInt("level");
                    int maxPlayerCount = jp.GetInt("maxPlayerCount");

                    // The room from App is updated whenever one exists, without comparing its id
                    // with roomId. It takes the settings fields but not count, round or status,
                    // and UPDATE_ROOM is sent only in this case.
                    Room room = App.getRoom(m_AppId);
                    if (room != null) {
                        room.Level = level;
                        room.Pwd = password;
                        room.Name = name;
                        room.Des = des;
                        room.MaxPlayerCount = maxPlayerCount;
                        SendNotification(AvalonConstants.UPDATE_ROOM);
                    }
                    // Only the first lobby item whose Id equals roomId is changed.
                    // UPDATE_ROOM_STATUS below is sent with roomId even when no item matched.
                    Lobby lobby = App.getLobby(m_AppId);
                    foreach (RoomItem roomItem in lobby.RoomItems())
                    {
                        if (roomId == roomItem.Id)
                        {
                            roomItem.PlayerCount = playerCount;
                            roomItem.MaxPlayerCount = maxPlayerCount;
                            roomItem.Round = round;
                            roomItem.State = state;
                            roomItem.Pwd = password;
                            roomItem.Name = name;
                            roomItem.Des = des;
                            break;
                        }
                    }
                    SendNotification(AvalonConstants.UPDATE_ROOM_STATUS, roomId);
                    break;
                // Code 1 means no permission and code 2 means system rooms cannot be edited; both
                // only raise a hint.
                case 1:
                    SendNotification(AvalonConstants.HINT_INFO, "您没有权限");
                    break;
                case 2:
                    SendNotification(AvalonConstants.HINT_INFO, "系统房不能修改");
                    break;
            }
		}
	}
}
