/*
 * Ends a player's speaking turn. The local account stops publishing if it was the speaker, or
 * otherwise stops playing that player. The player then moves to VOTE, the room timers reset to
 * zero and the player leaves the mic queue. Views get SPEAK_OVER_IN_GAME and a mic count refresh.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using UnityEngine;
using com.game.core;
using com.avalon.gameRoomScene;

namespace com.avalon.commander
{
    public class EndSpeakCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;
            int playerId = pack.GetInt("playerId");

            Room room = App.getRoom(m_AppId);
            Account account = App.getAccount(m_AppId);

            Player player = room.findPlayerFromPresentById(playerId);
            Debug.Log((player.Nickname + ":结束发言"));

            if (player.Id == account.Id)
            {
                account.stopPublish();
            }
            else
            {
                account.stopPlay(player.Id);
            }

            player.SetState(PlayerState.VOTE);

            room.EventTime = 0;
            room.TotalTime = 0;
            room.removeMicQueue(player);

            SendNotification(AvalonConstants.SPEAK_OVER_IN_GAME, player);
            SendNotification(AvalonConstants.UPDATE_MIC_COUNT);
        }
    }
}
