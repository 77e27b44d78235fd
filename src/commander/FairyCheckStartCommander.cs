/*
 * Starts a fairy check. The player at the given seat becomes the room's Fairy and enters CHECK.
 * The room enters FAIRY with both timers set to the server's time, a system message names the
 * one-based seat, and FAIRY_CHECK_START is sent with the player.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using com.game.core;

namespace com.avalon.commander
{
    public class FairyCheckStartCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;
            int index = pack.GetInt("index");
            int time = pack.GetInt("time");

            Room room = App.getRoom(m_AppId);
            Player player = room.findPlayerFromPresentByIndex(index);
            room.Fairy = player;
            room.SetState(RoomState.FAIRY);
            player.SetState(PlayerState.CHECK);
            room.EventTime = time;
            room.TotalTime = time;

            room.addMsg(Player.newInstanc((int)Role.AUDIENCE), MSGType.SYSTEM, "mes1017", (player.Index + 1).ToString());

            SendNotification(AvalonConstants.FAIRY_CHECK_START, player);
        }
    }
}
