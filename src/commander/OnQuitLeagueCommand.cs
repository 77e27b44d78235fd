/*
 * Handles the reply to leaving a league. Code 0 raises ON_QUIT_LEAGUE, and code 1 shows a hint
 * that the player has already left. Other codes do nothing.
 */
using System;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.platform.utils;
using com.game.core;
using LitJson;
using PureMVC.Interfaces;
using UnityEngine;

namespace com.avalon.commander
{
    public class OnQuitLeagueCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket jp = notification.Body as JsonPacket;
                int code = jp.GetInt(Constants.CODE);
                switch (code)
                {
                    case 0:
                        // Only success notifies the league views. Code 1 only shows text.
                        SendNotification(AvalonConstants.ON_QUIT_LEAGUE);  
                        break;
                    case 1:
                        SendNotification(AvalonConstants.HINT_INFO, "您已经退出公会");
                        break;
                }
            }
            catch (Exception e)
            {
                // A failure to read the packet is logged and nothing is shown.
                Debug.Log("BuyAvatarCommand.cs: " + e.Message);
            }
        }
    }
}
