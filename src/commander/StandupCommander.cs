/*
 * Moves the player in the given seat back to the viewers. Ready is cleared and Index is set to -1.
 * STANDUP is sent while the player is still in the seated list, and then the player moves to
 * viewers and UPDATE_VIEWER_COUNT follows.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class StandupCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;
            int index = dp.GetInt("index");

            Room room = App.getRoom(m_AppId);
            Player player = room.findPlayerFromPresentByIndex(index);
            player.setReady(false);
            player.Index = -1;
            this.SendNotification(AvalonConstants.STANDUP, player);
            room.removePresent(player);
            room.addViewer(player);

            this.SendNotification(AvalonConstants.UPDATE_VIEWER_COUNT);
        }
    }


}
