/*
 * Handles the server's robot event for one seated player. Both room timers are reset to 0, a
 * system message names the seat as Index+1 so seat 0 shows as 1, and ROBOT is sent with the
 * player.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class RobotCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;
            int playerId = dp.GetInt("playerId");
            Room room = App.getRoom(m_AppId);
            Player player = room.findPlayerFromPresentById(playerId);
            room.EventTime = 0;
            room.TotalTime = 0;
            room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1024", (player.Index+1).ToString());
            this.SendNotification(AvalonConstants.ROBOT,player);
        }
    }
}
