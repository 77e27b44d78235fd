/*
 * Ends a game after the MVP vote. The room and every seated player return to IDLE, roles are
 * cleared, and the account may act again. An mvp of -1 adds a hint and message mes1028. Any other
 * value adds mes1020 with the seat shown as mvp+1, so seat 2 appears as 3. resetPlayer runs before
 * STOP_MVP_VOTE is sent with the raw mvp value.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class StopMVPVoteCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;
            Room room = App.getRoom(m_AppId);
            room.SetState(RoomState.IDLE);
            
            foreach (Player p in room.getPresents())
            {
                p.SetState(PlayerState.IDLE);
                p.Role = Role.NONE;
            }
            App.getAccount(m_AppId).IsAction = true;
            int mvp = dp.GetInt("mvp");
            if (mvp == -1)
            {
                this.SendNotification(AvalonConstants.HINT_INFO, "本局没有mvp");
                //游戏信息“本局没有mvp”
                room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1028");
            }
            else
            {
                //游戏信息“本局mvp：玩家xx”
                room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1020", (mvp + 1).ToString());
            }
            room.resetPlayer();
            this.SendNotification(AvalonConstants.STOP_MVP_VOTE,mvp);
        }
    }


}
