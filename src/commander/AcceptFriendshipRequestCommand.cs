/*
 * Turns the server's reply to accepting a friendship request into a GameEvent carrying the reply
 * code, with the friend's id added only on success. It sends the event as
 * ON_ACCEPT_FRIENDSHIP_REQUEST whatever the code, so listeners also see failures. Exceptions are
 * only logged.
 */
using com.game.core;
using com.avalon.entity;
using com.avalon.constant;
using PureMVC.Interfaces;
using com.avalon.commander;
using UnityEngine;

namespace com.avalon.commander
{
    public class AcceptFriendshipRequestCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket pack = notification.Body as JsonPacket;

                int code = pack.GetInt(Constants.CODE);
                GameEvent evt = new GameEvent(code);
                if (code == AvalonConstants.SUCCESS)
                {
                    evt.putData("id", pack.GetInt("id"));
                }

                SendNotification(AvalonConstants.ON_ACCEPT_FRIENDSHIP_REQUEST, evt);
            }
            catch (System.Exception e)
            {
                Debug.Log("AcceptFriendshipRequestCommand.cs: " + e.Message);
            }
        }
    }
}
