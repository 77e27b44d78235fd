/*
 * On success it parses the reply's comma-separated seat indexes, adds each to the current team of
 * the current mission and sends ON_COMMIT_TEAM_MEMBER. Code 1 shows a hint built from message
 * mes1025 with the count from the reply.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using com.avalon.utils;
using PureMVC.Interfaces;
using com.game.core;

namespace com.avalon.commander
{
    public class CommitMemberCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;
            int code = pack.GetInt("code"); ;
            switch (code)
            {
                case AvalonConstants.SUCCESS:
                    string memberIndexs = pack.GetString("index");

                    Room room = App.getRoom(m_AppId);
                    // For example, "0,2,4" splits into three strings and adds seats 0, 2 and 4. A
                    // non-numeric piece makes short.Parse throw, and this method has no catch.
                    string[] members = memberIndexs.Split(',');
                    foreach (string member in members)
                    {
                        room.getCurrentMission().getCurrentTeam().addMember(short.Parse(member));
                    }

                    SendNotification(AvalonConstants.ON_COMMIT_TEAM_MEMBER);
                    break;
                case 1:
                    int count = pack.GetInt("count");
                    SendNotification(AvalonConstants.HINT_INFO, MessageUtils.Instance().getMessage("mes1025", count.ToString()));
                    break;
            }
        }
    }
}
