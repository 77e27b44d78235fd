/*
 * Converts a transform-history reply into TransformVO entries (diamond amount, player id, time)
 * and publishes them with "totalCount". Unlike the other list commands, it derives from
 * BaseCommand and sends the list for every result code, without checking for 0.
 */
using System;
using PureMVC.Interfaces;
using com.avalon.entity;
using com.avalon.constant;
using System.Collections.Generic;
using UnityEngine;
using com.game.core;
using com.game.pureMVC;

namespace com.avalon.commander
{
	public class ListTransformHistoryCommand : BaseCommand
	{
		public override void Execute (INotification notification)
		{
			try{
				JsonPacket packet = notification.Body as JsonPacket;
				GameEvent events = new GameEvent (packet.GetInt (Constants.CODE));
				LitJson.JsonData jd = packet.GetData ("list");
				int totalCount = packet.GetInt("totalCount");
				List<TransformVO> list = new List<TransformVO> ();
				events.putData<List<TransformVO>> ("list", list);
				events.putData<int>("totalCount",totalCount);
				foreach (LitJson.JsonData data in jd) {
					TransformVO vo = new TransformVO ();
					vo.diamond	= (int)data["diamond"];
					vo.nickname = data["nickname"].ToString();
					vo.playerId = (int)data["player2"];
					vo.time	    = (long)data["createTime"];
					list.Add (vo);
				}

				// When the packet carries a nickname, it is shown as a hint before the list is
				// published.
				if (packet.Contains ("nickname")) {
					string nickname=packet.GetString("nickname");
					SendNotification (AvalonConstants.HINT_INFO, nickname);
				}
				SendNotification (AvalonConstants.ON_GET_TRANSFORM_HISTORY_LIST, events);
				

			} catch (System.Exception e) {
				Debug.Log ("ListTransformHistoryCommand.cs: " + e.Message);
			}
		}
	}
}
