/*
 * Removes a player who logged out, from the current room if there is one and from the lobby
 * otherwise. In a room the local account stops playing that player's id and a system message with
 * the nickname is logged. Listeners are notified while the player is still in the room, and then
 * the player is removed and a viewer count refresh is requested.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class PlayerLogoutCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket data = notification.Body as JsonPacket;
            int playerId = data.GetInt("player");
            Room room = App.getRoom(m_AppId);
            if (room != null)
            {
                Player player = room.findPlayer(playerId);
                // An id that matches no room player is ignored and sends nothing.
                if (player != null)
                {
                    Account account = App.getAccount(m_AppId);
                    account.stopPlay(player.Id);
                    room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1002", player.Nickname);
                    this.SendNotification(AvalonConstants.PLAYER_LOGOUT, player);
                    room.removePlayer(playerId);
                    this.SendNotification(AvalonConstants.UPDATE_VIEWER_COUNT);

                }
               
            }
            else
            {
                // With no room the player is looked up in the lobby, and this path adds no system
                // message and sends no viewer count update.
                Lobby lobby = App.getLobby(m_AppId);
                Player player = lobby.findPlayer(playerId);
                this.SendNotification(AvalonConstants.PLAYER_LOGOUT, player);
                lobby.removePlayer(playerId);

            }
           
        }

    }
}
