/*
 * Forwards the "id" from a league-request packet as the body of ON_HANDLE_LEAGUE_REQUEST, with no
 * result code check.
 */
using PureMVC.Interfaces;
using com.avalon.constant;
using com.game.core;
using UnityEngine;

namespace com.avalon.commander
{
	public class HandleLeagueRequestCommander : AvalonBaseCommander
	{
		public override void Execute (INotification notification)
		{
			JsonPacket packet = notification.Body as JsonPacket;
			int id = packet.GetInt ("id");
			SendNotification (AvalonConstants.ON_HANDLE_LEAGUE_REQUEST, id);
		}
	}
}
