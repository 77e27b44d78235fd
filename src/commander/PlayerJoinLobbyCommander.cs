/*
 * Adds a newly arrived player to the lobby and announces them as PLAYER_JOIN_LOBBY.
 */
using PureMVC.Interfaces;
using com.game.core;
using com.avalon.entity;
using com.avalon.constant;
using LitJson;
namespace com.avalon.commander
{
    public class PlayerJoinLobbyCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket jp = notification.Body as JsonPacket;
            JsonData playerData = jp.GetData("player");
            // A new Player is created each time and filled entirely from the packet's "player"
            // object.
            Player player = new Player();
            player.copyFrom(playerData);
          
            Lobby lobby = App.getLobby(m_AppId);
            
            // The player is added to the lobby before the notification, so listeners find them
            // already in it.
            lobby.addPlayer(player);
            SendNotification(AvalonConstants.PLAYER_JOIN_LOBBY, player);
        }
    }
}
