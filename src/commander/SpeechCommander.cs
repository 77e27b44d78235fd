/*
 * Handles the reply to a request for extra mic time. On code 0 the granted time is added to both
 * room timers, a system message names the seat as index+1, and SPEECH carries the zero-based
 * index. Code 1 hints that the extra-time uses are spent, and code 2 that the conduct score is
 * below zero.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class SpeechCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;
            int code = dp.GetInt("code");
            switch (code)
            {
                case 0:
                    int index = dp.GetInt("index");
                    int time = dp.GetInt("time");
                    Room room = App.getRoom(m_AppId);
                    // Time is added rather than set, so with 30 left and a time of 15 both timers
                    // rise to 45.
                    room.EventTime += time;
                    room.TotalTime += time;
                    room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1021", (index+1).ToString());
                    this.SendNotification(AvalonConstants.SPEECH, index);
                    break;

                case 1:
                    this.SendNotification(AvalonConstants.HINT_INFO,"你已使用完加麦次数");
                    break;

                case 2:
                    this.SendNotification(AvalonConstants.HINT_INFO,"你的玩品分小于0，不能加麦");
                    break;
            }
        }
    }


}
