/*
 * Signals the game start. When the reply contains a fairy seat index, the player at that seat is
 * set as the room's Fairy first, before ON_GAME_START is sent.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using com.game.core;

namespace com.avalon.commander
{
    public class GameStartCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;

            if (pack.Contains("fairy"))
            {
                Room room = App.getRoom(m_AppId);
                int fairyIndex = pack.GetInt("fairy");
                Player fairy = room.findPlayerFromPresentByIndex(fairyIndex);
                room.Fairy = fairy;
            }

            SendNotification(AvalonConstants.ON_GAME_START);
        }
    }
}
