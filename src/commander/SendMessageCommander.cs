/*
 * Logs a player's chat line from the server in the room log and forwards it. The sender is found
 * by id among the room's players and the text is stored as a player message under key mes1015.
 * ON_SEND_MESSAGE then carries a GameEvent holding the Player object and the text.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class SendMessageCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;
            string msg = dp.GetString("msg");
            int playerId = dp.GetInt("player");
            Room room = App.getRoom(m_AppId);
            Player player = room.findPlayer(playerId);
            if (player.Index > 0)
            {
                room.addMsg(player, MSGType.PLAYER, "mes1015", new string[] { msg });
            }
            else
            {
                room.addMsg(player, MSGType.PLAYER, "mes1015", new string[] { msg });
            }
            
            GameEvent e = new GameEvent(0);
            e.putData<Player>("player", player);
            e.putData<string>("msg", msg);
            this.SendNotification(AvalonConstants.ON_SEND_MESSAGE, e);
        }
    }
}
