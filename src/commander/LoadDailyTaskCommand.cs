/*
 * Builds DailyTaskVO objects from a daily-task list and sends them in a GameEvent carrying the
 * packet's result code. That code is passed through unchecked for listeners to read.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using com.avalon.entity;
using com.avalon.constant;
using com.game.core;
using LitJson;
using System;
using UnityEngine;

namespace com.avalon.commander
{
	public class LoadDailyTaskCommand : AvalonBaseCommander
	{
		public override void Execute (INotification notification)
		{
			try {
				JsonPacket packet = notification.Body as JsonPacket;
				int code = packet.GetInt (Constants.CODE);
					
				LitJson.JsonData list = packet.GetData ("list");
					
				List<DailyTaskVO> dailyTasks = new List<DailyTaskVO> ();

				// Each entry's conditions, done flag, type and id are copied, and a bad entry
				// sends the whole command into the catch below.
				foreach (LitJson.JsonData loop in list) {
					DailyTaskVO dailyTaskVO = new DailyTaskVO ();
					dailyTaskVO.Conditions = (int)loop ["conditions"];
					dailyTaskVO.Done = (Boolean)loop ["done"];
					dailyTaskVO.Type = (int)loop ["type"];
					dailyTaskVO.Id = (int)loop ["id"];
					dailyTasks.Add (dailyTaskVO);
				}	


				GameEvent events = new GameEvent (code);

				events.putData<List<DailyTaskVO>> ("list", dailyTasks);

				SendNotification (AvalonConstants.ON_LOAD_DAILY_TASK, events);

			} catch (System.Exception e) {
				Debug.Log ("LoadDailyTaskCommand.cs: " + e.Message);
			}

		}
	}
}
