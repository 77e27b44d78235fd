/*
 * Registers a player who entered the room as a viewer, announces them, posts a join system
 * message, and refreshes the viewer count.
 */
using PureMVC.Interfaces;
using com.game.core;
using com.avalon.entity;
using com.avalon.constant;
using LitJson;
using UnityEngine;

namespace com.avalon.commander
{
    public class PlayerJoinRoomCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket jp = notification.Body as JsonPacket;
            JsonData playerData = jp.GetData("player");
            int id = (int)playerData["id"];
            Account account = App.getAccount(m_AppId);
            Player player;
            // If the joining id is the signed-in user, the Account object itself is used, so
            // copyFrom refreshes the account rather than making a separate copy.
            if (account.Id == id)
            {
                player = account;
            }
            else
            {
                player = new Player();
            }
            player.copyFrom(playerData);

            Room room = App.getRoom(m_AppId);
            // Joiners enter as viewers.
            room.addViewer(player);
            SendNotification(AvalonConstants.NEW_PLAYER_JOIN_ROOM, player);
            // The system message is built after copyFrom, so it uses the refreshed nickname.
            room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1001", player.Nickname);
            // The count is refreshed last, once the viewer has been added.
            SendNotification(AvalonConstants.UPDATE_VIEWER_COUNT);
        }
    }
}
