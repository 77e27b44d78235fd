/*
 * Handles the MVP vote result. On success, it posts a system chat message naming the two voted
 * seats and forwards both indexes as MVP_VOTE_ACTION. Code 2 reports a repeated vote.
 */
using PureMVC.Interfaces;
using com.avalon.constant;
using com.game.core;
using com.avalon.entity;

namespace com.avalon.commander
{
    public class MVPVoteCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket jp = notification.Body as JsonPacket;
            int code = jp.GetInt("code");
            Room room = App.getRoom(m_AppId);
            switch (code)
            {
                case 0:
                    int index1 = jp.GetInt("index1");
                    int index2 = jp.GetInt("index2");
                    //MVP投票
                    room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1026", (index1 + 1).ToString(), (index2 + 1).ToString());
                    // The event code is fixed at 0 because only the success path builds it.
                    GameEvent gameEvent = new GameEvent(0);
                    gameEvent.putData<int>("index1", index1);
                    gameEvent.putData<int>("index2", index2);
                    SendNotification(AvalonConstants.MVP_VOTE_ACTION, gameEvent);
                    break;
                case 2://不能重复投票
                    SendNotification(AvalonConstants.HINT_INFO, "不能重复投票");
                    break;
                default:
                    break;
            }
        }
    }
}
