/*
 * Starts the mission phase. Each member index of the current mission's current team is resolved to
 * a seated player and set to PROVIDING, and if one is the local account its IsAction is cleared.
 * The room then moves to PROVIDING, both timers get the server time, a system message is added,
 * and START_EXPEDTION is sent with the time.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    //准备出任务
    public class StartExpedtionCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;
            int time = dp.GetInt("time");
            Room room = App.getRoom(m_AppId);
            Account account = App.getAccount(m_AppId);

            //所有出任务的玩家为-出任务中-状态
            foreach (int memberIndex in room.getCurrentMission().getCurrentTeam().getMember())
            {
                Player player = room.findPlayerFromPresentByIndex(memberIndex);
                player.SetState(PlayerState.PROVIDING);
                if (player.Id == account.Id)
                {
                    account.IsAction = false;
                }
            }
            room.SetState(RoomState.PROVIDING);
            room.EventTime = time;
            room.TotalTime = time;
            room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1005");
            this.SendNotification(AvalonConstants.START_EXPEDTION,time);
        }
    }


}
