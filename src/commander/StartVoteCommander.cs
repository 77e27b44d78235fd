/*
 * Starts the team vote. All seated players are set to VOTE, and IsAction is cleared when one of
 * them is the local account. The room moves to VOTE with both timers set to the server time. A
 * system message lists the current team by seat number, and START_VOTE follows.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;
using System.Collections.Generic;


namespace com.avalon.commander
{
    //开始投票
    public class StartVoteCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;

            int time = dp.GetInt("time");
            Room room = App.getRoom(m_AppId);
            Account account = App.getAccount(m_AppId);
            foreach (Player player in room.getPresents())
            {
                player.SetState(PlayerState.VOTE);
                if (player.Id == account.Id)
                {
                    account.IsAction = false;
                }
            }
            room.SetState(RoomState.VOTE);
            room.EventTime = time;
            room.TotalTime = time;
            List<int> memberNumbers = new List<int>();
            foreach (int i in room.getCurrentMission().getCurrentTeam().getMember())
            {
                // Members are stored zero-based, so adding 1 and sorting ascending turns members
                // {4, 0, 2} into the text "1,3,5".
                memberNumbers.Add(i + 1);
            }
            memberNumbers.Sort((int a, int b) => { return a.CompareTo(b); });
            room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1013",string.Join(",",memberNumbers));

            this.SendNotification(AvalonConstants.START_VOTE);
        }
    }


}
