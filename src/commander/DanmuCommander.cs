/*
 * Builds a broadcast message for display. The sender's nickname and id are wrapped in a colored
 * rich-text prefix ahead of the message text. A new Player carrying only sex, head image URL and
 * id is also created. The message type, the player and the formatted message go into a GameEvent
 * sent as ON_BROADCAST_MESSAGE. Exceptions are only logged.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using com.game.core;
using UnityEngine;

namespace com.avalon.commander
{
    public class DanmuCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket pack = notification.Body as JsonPacket;
                int type = pack.GetInt("type");
                string nickName = pack.GetString("nickname");
                string message = pack.GetString("message");
                int playerId = pack.GetInt("playerId");
                // For example, nickname "A", id 7 and message "hi" give
                // "<color=#f8934f>A(7):</color> hi".
                message = string.Format("<color=#f8934f>{0}({1}):</color> {2}", nickName, playerId, message);

                Player player = new Player();
                player.Sex = (byte)pack.GetInt("sex");
                player.Head = pack.GetString("headImgUrl");
                player.Id = playerId;

                GameEvent evt = new GameEvent(AvalonConstants.SUCCESS);
                evt.putData("Type", type);
                evt.putData("player", player);
                evt.putData("message", message);
                SendNotification(AvalonConstants.ON_BROADCAST_MESSAGE, evt);
            }
            catch (System.Exception e)
            {
                Debug.Log("BroadcastMessageCommand.cs: " + e.Message);
            }
        }
    }
}
