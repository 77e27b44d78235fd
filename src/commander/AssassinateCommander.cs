/*
 * Handles the assassination of the player at the given seat index. It stops the local account's
 * publishing if it was speaking or in PK, stops all playback and marks the target as killed. It
 * then zeroes both room timers, logs a system message with the one-based seat and sends
 * ASSASSINATE with the player.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using com.game.core;
using com.avalon.gameRoomScene;

namespace com.avalon.commander
{
    public class AssassinateCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;
            int index = pack.GetInt("index");

            Room room = App.getRoom(m_AppId);
            Account account = App.getAccount(m_AppId);
            if (account.GetState().Id() == PlayerState.SPEAKING || account.GetState().Id() == PlayerState.PK)
            {
                account.stopPublish();
            }

            account.stopAllPlay();

            Player player = room.findPlayerFromPresentByIndex(index);

            player.killed = true;

            room.EventTime = 0;
            room.TotalTime = 0;
            room.addMsg(Player.newInstanc((int)Role.AUDIENCE), MSGType.SYSTEM, "mes1011", (player.Index + 1).ToString());
            SendNotification(AvalonConstants.ASSASSINATE, player);
        }
    }
}
