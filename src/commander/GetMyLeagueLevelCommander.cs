/*
 * Copies the pushed "levels" value onto the current account's leagueLevel and sends
 * MY_LEAGUE_LEVEL; no result code is checked.
 */
using PureMVC.Interfaces;
using com.avalon.entity;
using com.avalon.constant;
using com.game.core;

namespace com.avalon.commander
{
	public class GetMyLeagueLevelCommander : AvalonBaseCommander
	{
		public override void Execute (INotification notification)
		{
			JsonPacket packet = notification.Body as JsonPacket;
			int levels = packet.GetInt ("levels");
			App.getAccount (m_AppId).leagueLevel = levels;
			SendNotification (AvalonConstants.MY_LEAGUE_LEVEL);
		}
	}
}
