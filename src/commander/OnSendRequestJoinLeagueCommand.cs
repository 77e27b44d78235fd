/*
 * Turns the reply to a join-league request into a hint. Code 0 means the request was sent and now
 * awaits a league manager. Code 1 means the league has been dissolved. Code 2 means the player
 * already belongs to a league. Other codes are silent.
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
    public class OnSendRequestJoinLeagueCommand : AvalonBaseCommander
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
                        // Success only shows text. No data or other notification is raised.
                        SendNotification(AvalonConstants.HINT_INFO, "您已经发出申请，请等待公会管理回复");
                        break;
                    case 1:
                        SendNotification(AvalonConstants.HINT_INFO, "公会已经解散");
                        break;
                    case 2:
                        SendNotification(AvalonConstants.HINT_INFO, "您已经加入了公会，不能再加入其他公会");
                        break;
                }
            }
            catch (Exception e)
            {
                Debug.Log("BuyAvatarCommand.cs: " + e.Message);
            }
        }
    }
}
