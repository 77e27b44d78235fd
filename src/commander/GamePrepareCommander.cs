/*
 * Resets the room for a new game. The local account stops publishing if speaking and stops all
 * playback. Every present player returns to WAIT_SELECT_TEAM, not ready and with no role. The last
 * result is then cleared, the timers take the server's time and the room enters PREPARE.
 * GAME_PREPARED is sent before the system message is added.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using com.game.core;

namespace com.avalon.commander
{
    public class GamePrepareCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;
            int time = pack.GetInt("time");

            Room room = App.getRoom(m_AppId);
            bool enableSelectRole = pack.GetBool("enableSelectRole");
            room.enableSelectRole = enableSelectRole;
            Account account = App.getAccount(m_AppId);
            if (account.GetState().Id() == PlayerState.SPEAKING)
            {
                account.stopPublish();
            }
            account.stopAllPlay();

            foreach (Player item in room.getPresents())
            {
                item.SetState(PlayerState.WAIT_SELECT_TEAM);
                item.setReady(false);
                item.Role = Role.NONE;
            }

            room.resetLastGameResult();

            room.EventTime = time;
            room.TotalTime = time;

            room.SetState(RoomState.PREPARE);

            SendNotification(AvalonConstants.GAME_PREPARED);

            room.addMsg(Player.newInstanc((int)Role.AUDIENCE), MSGType.SYSTEM, "mes1003");
        }
    }
}
