/*
 * Applies a seated player's ready flag from the server. The flag is stored first, and then its
 * value picks the notification: READY when true and CANCEL_READY when false, each carrying the
 * player.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class ReadyCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;
            int playerId = dp.GetInt("playerId");
            bool ready = dp.GetBool("ready");
            Player player = App.getRoom(m_AppId).findPlayerFromPresentById(playerId);
            player.setReady(ready);
            if (ready)
            {
                this.SendNotification(AvalonConstants.READY, player);
            }
            else
            {
                this.SendNotification(AvalonConstants.CANCEL_READY, player);
            }
            
        }
    }


}
