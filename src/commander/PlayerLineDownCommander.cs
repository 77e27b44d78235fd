/*
 * Handles a player going offline in the room. It sets their state to DECIDE, removes them from the
 * mic queue, and raises LINE_DOWN and UPDATE_MIC_COUNT.
 */
using com.game.core;
using com.avalon.constant;
using com.avalon.entity;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class PlayerLineDownCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            Room activeRoomVo = App.getRoom(m_AppId);
            JsonPacket jp = notification.Body as JsonPacket;
            int playerId = jp.GetInt("playerId");
            // The player is looked up only among those present in the room.
            Player player = activeRoomVo.findPlayerFromPresentById(playerId);
            player.SetState(PlayerState.DECIDE);
            // The player leaves the mic queue before the count update below, so the new count
            // excludes them.
            activeRoomVo.removeMicQueue(player);
            SendNotification(AvalonConstants.LINE_DOWN, player);
            SendNotification(AvalonConstants.UPDATE_MIC_COUNT);
        }
    }
}
