/*
 * Announces that a player left the lobby and then removes them from it.
 */
using PureMVC.Interfaces;
using com.game.core;
using com.avalon.entity;
using com.avalon.constant;
using UnityEngine;

namespace com.avalon.commander
{
    public class PlayerLeaveLobbyCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket jp = notification.Body as JsonPacket;
			int playerId = jp.GetInt("playerId");
            Lobby lobby = App.getLobby(m_AppId);
            // The notification goes out before the removal, so listeners can still look the player
            // up in the lobby.
            SendNotification(AvalonConstants.PLAYER_LEAVE_LOBBY, playerId);
            lobby.removePlayer(playerId);
        }
    }
}
