/*
 * Handles a player leaving the room. It stops play for that id on the account, notifies listeners,
 * removes the player, posts a leave message, and refreshes the viewer count.
 */
using com.game.core;
using com.avalon.entity;
using com.avalon.constant;
using PureMVC.Interfaces;
namespace com.avalon.commander
{
	public class PlayerLeaveRoomCommander : AvalonBaseCommander
	{
		public override void Execute (INotification notification)
		{
			JsonPacket jp = notification.Body as JsonPacket;
			Room room = App.getRoom(m_AppId);
			int playerId = jp.GetInt("playerId");
			// The player is looked up before the removal, so its nickname is still available for
			// the leave message below.
			Player player = room.findPlayer(playerId);
			App.getAccount(m_AppId).stopPlay(playerId);
			// Listeners are notified while the player is still in the room.
			SendNotification(AvalonConstants.PLAYER_LEAVE_ROOM, player);
			room.removePlayer(playerId);
			room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM,"mes1002", player.Nickname);
			SendNotification (AvalonConstants.UPDATE_VIEWER_COUNT);
		}
	}
}
