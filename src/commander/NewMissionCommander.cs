/*
 * Starts a new mission on the current room and then raises NEW_MISSION.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.game.core;
using PureMVC.Interfaces;

namespace com.avalon.commander
{
    public class NewMissionCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            Room room = App.getRoom(m_AppId);
            // The room is updated before the notification, so listeners see the new mission state.
            room.newMission();
            SendNotification(AvalonConstants.NEW_MISSION);
        }
    }
}
