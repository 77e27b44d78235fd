/*
 * Handles the reply to taking a seat. On code 0 the player moves from the viewer list to the
 * seated list and takes the seat index and ready flag from the server, then SITDOWN and
 * UPDATE_VIEWER_COUNT are sent. Code 1 hints the room's minimum score and code 2 the room's player
 * limit, both read from the packet.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class SitdownCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;

            int code = dp.GetInt("code");
            if (code == 0)
            {
                int index = dp.GetInt("index");
                int playerId = dp.GetInt("playerId");
                bool isReady = dp.GetBool("isReady");
                Room room = App.getRoom(m_AppId);
                Player player = room.findPlayerFromViewer(playerId);
                // The player is looked up among viewers, so it must not already be seated. It is
                // removed from viewers before being added to the seated list, so it is never in
                // both lists.
                room.removeViewer(player);
                room.addPresent(player);
                player.Index = (short)index;
                player.setReady(isReady);
                this.SendNotification(AvalonConstants.SITDOWN, player);
                this.SendNotification(AvalonConstants.UPDATE_VIEWER_COUNT);
            }
            else if (code == 1)
            {
                int score = dp.GetInt("score");
                this.SendNotification(AvalonConstants.HINT_INFO, string.Format("对不起,本房间积分需要达到{0}分以上才能游戏", score));
            }
            else if (code == 2)
            {
                int maxCount = dp.GetInt("maxCount");
                this.SendNotification(AvalonConstants.HINT_INFO, string.Format("本房间只允许{0}人游戏", maxCount));
            }
        }
    }
}
