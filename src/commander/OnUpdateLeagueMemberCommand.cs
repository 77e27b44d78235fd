/*
 * Handles the reply to changing a member's league rank. On success, it shows a hint naming the
 * granted level and then raises UPDATE_LEAGUE_MEMBER with the level and member id. Codes 1 to 3
 * show hints, other codes are silent, and errors are only logged.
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
    public class OnUpdateLeagueMemberCommand : AvalonBaseCommander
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
                        int level = jp.GetInt("level");
                        int id = jp.GetInt("id");
                        // The level indexes Config.LeagueLevelName. An out-of-range level throws
                        // here, before anything is sent, so neither the hint nor the update goes
                        // out.
                        SendNotification(AvalonConstants.HINT_INFO, string.Format("成功授权{0}", Config.LeagueLevelName[level]));
                        // The level and id let listeners update that member's entry in place.
                        GameEvent gameEvent = new GameEvent(0);
                        gameEvent.putData<int>("level", level);
                        gameEvent.putData<int>("id", id);
                        SendNotification(AvalonConstants.UPDATE_LEAGUE_MEMBER, gameEvent);
                        break;
                    case 1:
                        SendNotification(AvalonConstants.HINT_INFO, "您没有权限");
                        break;
                    case 2:
                        // Code 2 means the target lacks the score needed to take over the league.
                        SendNotification(AvalonConstants.HINT_INFO, "对方积分不足，不能转让公会");
                        break;
                    case 3:
                        SendNotification(AvalonConstants.HINT_INFO, "对方已不在公会");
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
