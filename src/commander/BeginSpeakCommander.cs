/*
 * Starts a player's speaking turn. The player becomes SPEAKING unless already in PK, the room
 * timers take the server's time, the player joins the mic queue and a system message names the
 * one-based seat. If the local account is the speaker it starts publishing, unmutes and vibrates;
 * otherwise it starts playing that player's stream. Views are then told to show the speaker and
 * refresh the mic count.
 */
using com.avalon.entity;
using com.avalon.constant;
using PureMVC.Interfaces;
using com.avalon.platform.utils;
using com.avalon.commander;
using com.game.core;
using UnityEngine;
using com.avalon.gameRoomScene;

namespace com.avalon.commander
{
    public class BeginSpeakCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;
            int playerId = pack.GetInt("playerId");
            int time = pack.GetInt("time");

            Room room = App.getRoom(m_AppId);
            Account account = App.getAccount(m_AppId);

            Player player = room.findPlayer(playerId);

            if (player.GetState().Id() != PlayerState.PK)
            {
                player.SetState(PlayerState.SPEAKING);
            }
            room.EventTime = time;
            room.TotalTime = time;

            room.addMicQueue(player);

            room.addMsg(Player.newInstanc((int)Role.AUDIENCE), MSGType.SYSTEM, "mes1006", (player.Index + 1).ToString());

            if (player.Id == account.Id)
            {
                account.startPublish();
                account.Mute(false);
                PlatFormCallUtils.getInstance().Vibrate();

            }
            else
            {
                account.startPlay(player.Id);
            }
            SendNotification(AvalonConstants.SPEAK_IN_GAME, player);
            SendNotification(AvalonConstants.UPDATE_MIC_COUNT);
        }
    }
}
