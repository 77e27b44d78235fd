/*
 * Rebuilds the lobby's players from "playerList" and then sends JOIN_LOBBY. ClearPlayer runs
 * before the entries are added, so each new Player is filled by copyFrom and added to the lobby
 * just emptied.
 */
using PureMVC.Interfaces;
using com.avalon.constant;
using com.game.core;
using com.avalon.entity;

namespace com.avalon.commander
{
	public class JoinLobbyCommander : AvalonBaseCommander
	{
		public override void Execute (INotification notification)
		{
			LitJson.JsonData players = (notification.Body as JsonPacket).GetData ("playerList");
			Lobby lobby = App.getLobby (m_AppId);
			lobby.ClearPlayer ();
			foreach (LitJson.JsonData loop in players) {
				Player player = new Player ();
				player.copyFrom (loop);
				lobby.addPlayer (player);
			}
			SendNotification (AvalonConstants.JOIN_LOBBY);
		}

	}

}
