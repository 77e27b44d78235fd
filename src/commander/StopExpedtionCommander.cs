/*
 * Records a finished mission. The server's result, damage and protect counts are stored on the
 * current mission, both timers drop to 0, and the local account may act again. A system message
 * uses mes1016 when the result is BLUE and mes1009 for any other result, each given damage and
 * then protect, and STOP_EXPEDTION follows.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class StopExpedtionCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;

            int result = dp.GetInt("result");
            int damage = dp.GetInt("damage");
            int protect = dp.GetInt("protect");

            Room room = App.getRoom(m_AppId);
            // The int is cast straight to GameResult, so the server's numbering must match the
            // enum.
            room.getCurrentMission().Result = (GameResult)result;
            room.getCurrentMission().Damage = damage;
            room.getCurrentMission().Protect = protect;
            room.EventTime = 0;
            room.TotalTime = 0;
            App.getAccount(m_AppId).IsAction = true;
            if (room.getCurrentMission().Result == GameResult.BLUE)
            {
                room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1016", room.getCurrentMission().Damage.ToString(),
                    room.getCurrentMission().Protect.ToString());
            }
            else
            {
                room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1009", room.getCurrentMission().Damage.ToString(),
                    room.getCurrentMission().Protect.ToString());
            }
            this.SendNotification(AvalonConstants.STOP_EXPEDTION);
        }
    }


}
