/*
 * Ends a free speech: the player returns to IDLE, and the local account stops publishing if it was
 * the speaker or stops playing that player otherwise. SPEAK_OVER_IN_IDLE with the player is sent
 * after the stream change.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class PlayerSpeakOverInIdleCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            Room room = App.getRoom(m_AppId);
            Account account = App.getAccount(m_AppId);
            JsonPacket dp = notification.Body as JsonPacket;

            int playerId = dp.GetInt("playerId");
            Player player = room.findPlayerFromPresentById(playerId);
            player.SetState(PlayerState.IDLE);
            // This uses the same id test as PlayerSpeakInIdleCommander, so each start is paired
            // with its matching stop.
            if (player.Id == account.Id)
            {
                account.stopPublish();
            }
            else
            {
                account.stopPlay(player.Id);
            }
            
            this.SendNotification(AvalonConstants.SPEAK_OVER_IN_IDLE, player);
        }

    }


}
