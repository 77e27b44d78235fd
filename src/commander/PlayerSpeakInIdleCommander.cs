/*
 * Starts a free speech outside a game phase by marking the player SPEAKING. The local account
 * publishes if it is the speaker and otherwise plays that player's stream, and then SPEAK_IN_IDLE
 * carries the player.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class PlayerSpeakInIdleCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            Room room = App.getRoom(m_AppId);
            Account account = App.getAccount(m_AppId);
            JsonPacket dp = notification.Body as JsonPacket;

            int playerId = dp.GetInt("playerId");
            Player player = room.findPlayerFromPresentById(playerId);
            player.SetState(PlayerState.SPEAKING);

            // Only one of publish or play starts for each message, and which one depends on
            // whether the speaker's id is this client's own account.
            if (player.Id == account.Id)
            {
                account.startPublish();
            }
            else
            {
                account.startPlay(player.Id);
            }

            this.SendNotification(AvalonConstants.SPEAK_IN_IDLE, player);
        }

    }


}
