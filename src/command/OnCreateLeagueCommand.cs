/*
 * Maps the create-league reply code to a notification. Code 0 sends ON_CREATE_LEAGUE with no body.
 * Codes 1 to 5 each send their own HINT_INFO text. Any code outside 0 to 5 sends nothing, and
 * exceptions are only logged.
 */
using System;
using com.avalon.commander;
using com.game.core;
using com.avalon.constant;
using PureMVC.Interfaces;
using UnityEngine;

namespace com.avalon.command
{
	public class OnCreateLeagueCommand : AvalonBaseCommander
	{
		public override void Execute(INotification notification)
		{
			try
			{
				JsonPacket jsonPacket = notification.Body as JsonPacket;
				int code = jsonPacket.GetInt(Constants.CODE);
				if(code == 0)
				{
					SendNotification(AvalonConstants.ON_CREATE_LEAGUE);
				}
				else if(code == 1)
				{
					SendNotification(AvalonConstants.HINT_INFO, "积分不足，不能创建公会");
				}
				else if(code == 2)
				{
					SendNotification(AvalonConstants.HINT_INFO, "钻石不足，请去充值");
				}
				else if(code == 3)
				{
					SendNotification(AvalonConstants.HINT_INFO, "公会名称不能小于5个字符或大于10个字符");
				}
				else if(code == 4)
				{
					SendNotification(AvalonConstants.HINT_INFO, "公会宣言不能小于5个字符或大于60个字符");
				}
				else if(code == 5)
				{
					SendNotification(AvalonConstants.HINT_INFO, "您已经加入了公会，不能再加入其他公会");
				}
			}
			catch (Exception e)
			{
				Debug.Log("LoadMyLeagueCommand.cs: " + e.Message);
			}
		}
	}
}
