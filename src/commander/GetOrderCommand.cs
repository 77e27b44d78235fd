/*
 * Turns a ranking reply into PlayerOrderVO objects and publishes them together with the packet's
 * "order" integer. A non-zero code shows a network-error hint.
 */
using PureMVC.Interfaces;
using com.avalon.constant;
using com.game.core;
using System.Collections.Generic;
using com.avalon.entity;
using UnityEngine;

namespace com.avalon.commander
{
	public class GetOrderCommand : AvalonBaseCommander
	{

		public override void Execute (INotification notification)
		{
			try{
				JsonPacket packet = notification.Body as JsonPacket;
				int code = packet.GetInt (Constants.CODE);
				GameEvent events = new GameEvent (code);
				if (code == 0) {
					List<PlayerOrderVO> list = new List<PlayerOrderVO> ();
					LitJson.JsonData playerOrderList = packet.GetData ("list");
					int order = packet.GetInt ("order");

					// Each entry copies cost, charm, score, nickname, player id and head image URL
					// onto the VO's Player, and the list keeps the server's array order.
					foreach (LitJson.JsonData loop in playerOrderList) {
						PlayerOrderVO playerOrderVO = new PlayerOrderVO ();
						playerOrderVO.Player.Cost = (int)loop ["cost"];
						playerOrderVO.Player.Charm = (int)loop ["charm"];
						playerOrderVO.Player.Nickname = loop ["nickname"].ToString ();
						playerOrderVO.Player.Score = (int)loop ["score"];
						playerOrderVO.Player.Id = (int)loop ["playerId"];
						playerOrderVO.Player.Head = loop ["headImgUrl"].ToString ();
						list.Add (playerOrderVO);
					}
					events.putData<List<PlayerOrderVO>> ("list", list);
					events.putData<int> ("order", order);
					SendNotification (AvalonConstants.ON_GET_ORDER, events);
				} else {
					// Unlike the other list commands, the hint text here comes from
					// AvalonConstants.NETWORK_ERROR rather than MSG.NETWORK_ERROR.
					SendNotification (AvalonConstants.HINT_INFO, AvalonConstants.NETWORK_ERROR);
				}
			} catch (System.Exception e) {
				// This logs the whole exception, including its stack trace, not only the message.
				Debug.Log ("GetOrderCommand.cs: " + e);
			}
		}
	}
}
