/*
 * Ends team selection by replacing the current team's members with the reply's seat list. Every
 * present player then moves to VOTE before STOP_SELECT_TEAM is sent. When the team is on round 5,
 * every present player is also recorded as voting yes, and a system message lists the members as
 * sorted one-based seats.
 */
using System.Collections.Generic;
using LitJson;
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using com.game.core;

namespace com.avalon.commander
{
    public class EndSelectTeamCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;
            JsonData members = pack.GetData("member");

            Room room = App.getRoom(m_AppId);
            // Members are cleared first so the reply's list replaces any members added earlier,
            // such as those added by the commit step.
            room.getCurrentMission().getCurrentTeam().removeAllMember();
            foreach (JsonData item in members)
            {
                room.getCurrentMission().getCurrentTeam().addMember((short)(int)item);
            }

            if (room.getCurrentMission().getCurrentTeam().getRound() == 5)
            {


                foreach (Player player in room.getPresents())
                {
                    room.getCurrentMission().getCurrentTeam().addVote(player.Index, true);
                }


                List<int> memberNumbers = new List<int>();

                foreach (short item in room.getCurrentMission().getCurrentTeam().getMember())
                {
                    memberNumbers.Add(item + 1);
                }

                // For example, seats 4, 0 and 2 become 5, 1 and 3, and are sorted and joined as
                // "1,3,5" for the message.
                memberNumbers.Sort((int a, int b) =>
                {
                    return a.CompareTo(b);
                });

                room.addMsg(Player.newInstanc((int)Role.AUDIENCE), MSGType.SYSTEM, "mes1023", string.Join(",", memberNumbers));

            }

            foreach (Player player in room.getPresents())
            {
                player.SetState(PlayerState.VOTE);
            }

            SendNotification(AvalonConstants.STOP_SELECT_TEAM);
        }
    }
}
