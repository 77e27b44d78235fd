/*
 * Turns the delete-friend reply into a GameEvent with the reply code, adding the removed friend's
 * id only on success. It sends ON_DELETE_FRIEND for any code, so listeners see failures too.
 * Exceptions are only logged.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using com.game.core;
using UnityEngine;

namespace com.avalon.commander
{
    public class DeleteFriendCommand : AvalonBaseCommander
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

                SendNotification(AvalonConstants.ON_DELETE_FRIEND, evt);
            }
            catch (System.Exception e)
            {
                Debug.Log("DeleteFriendCommand.cs: " + e.Message);
            }
        }
    }
}
