/*
 * Updates the state of a lobby room entry by id, then raises NEW_MISSION_TO_LOBBY with that id.
 */
using com.game.core;
using UnityEngine;
using com.avalon.entity;
using com.avalon.constant;
using PureMVC.Interfaces;

namespace com.avalon.commander
{
    public class NewMissionToLobbyCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket jp = notification.Body as JsonPacket;
            int state = jp.GetInt("state");
            int id = jp.GetInt("id");
            Lobby lobby = App.getLobby(m_AppId);
            // The loop does not stop at the first match, so every entry with this id is updated.
            // The notification is still sent when no entry matches.
            foreach(RoomItem roomItem in lobby.RoomItems())
            {
                if (roomItem.Id == id)
                {
                    roomItem.State = state;
                }
            }
            SendNotification(AvalonConstants.NEW_MISSION_TO_LOBBY, id);
        }
    }
}
