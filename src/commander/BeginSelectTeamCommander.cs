/*
 * Starts team selection. It puts the room into SELECT_TEAM and sets both EventTime and TotalTime
 * to the server's time, so the countdown starts full. It then logs a system message and sends
 * START_SELECT_TEAM.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using UnityEngine;
using com.game.core;

namespace com.avalon.commander
{
    public class BeginSelectTeamCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;
            Room room = App.getRoom(m_AppId);
            room.SetState(RoomState.SELECT_TEAM);
            int time = pack.GetInt("time");
            room.EventTime = time;
            room.TotalTime = time;

            room.addMsg(Player.newInstanc((int)Role.AUDIENCE), MSGType.SYSTEM, "mes1022");
            SendNotification(AvalonConstants.START_SELECT_TEAM);
        }
    }
}
