/*
 * Copies the server's online flag onto the seated player with the given id, then sends ONLINE
 * carrying that player so views can redraw it.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class PlayerTrustCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;
            int playerId = dp.GetInt("playerId");
            bool online = dp.GetBool("online");
            Player player = App.getRoom(m_AppId).findPlayerFromPresentById(playerId);
            player.Online = online;
            this.SendNotification(AvalonConstants.ONLINE, player);
        }
    }


}
