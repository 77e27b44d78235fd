/*
 * Applies role assignments from the server to seated players, then sends a single PLAYER_ROLE_INFO
 * once every entry has been applied.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class PlayerRoleInfoCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            Room room = App.getRoom(m_AppId);
            JsonPacket dp = notification.Body as JsonPacket;
            LitJson.JsonData rolesdata = dp.GetData("roles");
            foreach (LitJson.JsonData roledata in rolesdata)
            {
                // Each entry pairs a zero-based seat index with a numeric role that is cast
                // straight to Role, so the server's numbering must match the enum.
                int index = (int)roledata["index"];
                Role role = (Role)(int)roledata["role"];
                Player player = room.findPlayerFromPresentByIndex(index);
                player.Role = role;
            }
            this.SendNotification(AvalonConstants.PLAYER_ROLE_INFO);
        }
    }
}
