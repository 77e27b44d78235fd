/*
 * Loads the account's league membership. Code 0 copies the league id and level from "league", any
 * other code resets both to 0, and ON_LOAD_LEAGUE_INFO is sent in either case.
 */
using PureMVC.Interfaces;
using com.avalon.constant;
using System;
using com.avalon.entity;
using com.game.core;
using UnityEngine;

namespace com.avalon.commander
{
	public class LoadLeagueCommand : AvalonBaseCommander
	{
		public override void Execute (INotification notification)
		{
			try {
				JsonPacket packet = notification.Body as JsonPacket;
				int code = packet.GetInt(Constants.CODE);
				Account account = App.getAccount (m_AppId);
				if (code == 0) {
					LitJson.JsonData league = packet.GetData ("league");
					int id = (int)league ["league"];
					int levels = (int)league ["levels"];

					account.leagueLevel = levels;
					account.LeagueId = id;
				} else {
					// Zeroing both values clears any league data left on the account from an
					// earlier load.
					account.leagueLevel = 0;
					account.LeagueId = 0;
				}
				SendNotification (AvalonConstants.ON_LOAD_LEAGUE_INFO);
			} catch (Exception e) {
				Debug.Log ("LoadLeagueCommand.cs: " + e.Message);
			}
		}
	}
}
