/*
 * Rebuilds the lobby's room list from the server's roomList array. The lobby is cleared first, so
 * rooms missing from this reply disappear. Each entry then becomes a RoomItem, its fields copied
 * by key, and is added in array order. REQUEST_ROOM_LIST is sent once, after the whole list is in
 * place.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class RequestRoomListCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            LitJson.JsonData roomList = (notification.Body as JsonPacket).GetData("roomList");
            Lobby lobby = App.getLobby(m_AppId);
            lobby.ClearRoom();
            foreach (LitJson.JsonData j in roomList)
            {
                RoomItem item = new RoomItem();
                item.Id = (int)j["id"];
                item.Name = j["name"].ToString();
                item.State = (int)j["state"];
                item.Level = (int)j["level"];
                item.PlayerCount = (int)j["currentCount"];
                item.Des = j["des"].ToString();
                item.Pwd = j["password"].ToString();
                item.League = (int)j["league"];
                item.MaxPlayerCount = (int)j["maxPlayerCount"];
                lobby.addRoomItem(item);
            }

            this.SendNotification(AvalonConstants.REQUEST_ROOM_LIST);

        }

    }
}
