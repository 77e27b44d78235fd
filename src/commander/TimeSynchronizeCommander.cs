/*
 * Overwrites the room's event timer with the server's time value. The total timer is left
 * unchanged and no notification is sent.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class TimeSynchronizeCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;

            int time = dp.GetInt("time");
            Room room = App.getRoom(m_AppId);
            room.EventTime = time;

        }
    }


}
