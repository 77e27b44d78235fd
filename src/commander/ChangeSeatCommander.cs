/*
 * Applies a successful seat change. The player found by id is taken out of the present list, given
 * the new index, put back and has its ready flag set from the reply. Views then get ON_CHANGE_SEAT
 * with the old index, the new index and the player. Non-success replies are ignored.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using com.game.core;

namespace com.avalon.commander
{
    public class ChangeSeatCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;
            if (pack.GetInt("code") == AvalonConstants.SUCCESS)
            {
                int oldIndex = pack.GetInt("oldIndex");
                int newIndex = pack.GetInt("newIndex");
                int playerId = pack.GetInt("playerId");
                bool isReady = pack.GetBool("isReady");
                Room room = App.getRoom(m_AppId);

                Player target = room.findPlayerFromPresentById(playerId);
                // Index changes only while the player is out of the present list, between
                // removePresent and addPresent.
                room.removePresent(target);
                target.Index = (short)newIndex;
                room.addPresent(target);

                target.setReady(isReady);

                GameEvent evt = new GameEvent(AvalonConstants.SUCCESS);
                evt.putData("oldIndex", oldIndex);
                evt.putData("newIndex", newIndex);
                evt.putData("player", target);
                SendNotification(AvalonConstants.ON_CHANGE_SEAT, evt);
            }
        }
    }
}
