/*
 * On success it sets the role of the player at the given seat from the reply. It stores that
 * player as the account's CheckPlayer and as the room's Fairy, then sends FAIRY_CHECK_RESULT. Any
 * other code shows a hint that the checked player was a fairy before.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using com.game.core;

namespace com.avalon.commander
{
    public class FairyCheckResultCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;
            if (pack.GetInt("code") == AvalonConstants.SUCCESS)
            {
                int playerIndex = pack.GetInt("index");
                int roleNumber = pack.GetInt("role");
                Room room = App.getRoom(m_AppId);
                Player fairy = room.findPlayerFromPresentByIndex(playerIndex);
                fairy.Role = (Role)roleNumber;

                App.getAccount(m_AppId).CheckPlayer = fairy;
                room.Fairy = fairy;


                SendNotification(AvalonConstants.FAIRY_CHECK_RESULT, fairy);
            }
            else
            {
                SendNotification(AvalonConstants.HINT_INFO, "被验玩家曾经是湖中仙女，请查验其他玩家");
            }
        }
    }
}
