/*
 * Handles the reply to a friend request. Code 0 packs the request's playerId, id and nickname into
 * a GameEvent and sends REQUEST_FRIEND. Codes 1 to 4 map to hints: the friend limit of 100 is
 * reached, a request was already sent, you cannot add yourself, or you are already friends. Other
 * codes send nothing. The whole body runs inside a try block, so any exception thrown there is
 * written to the Unity log and does not propagate.
 */
using System;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;
using UnityEngine;
using com.avalon.constant;
using com.avalon.entity;

namespace com.avalon.commander
{
    public class RequestFriendCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket dp = notification.Body as JsonPacket;
                int code = dp.GetInt(Constants.CODE);
                switch (code)
                {
                    case 0:
                        int playerId = dp.GetInt("playerId");
                        int id = dp.GetInt("id");
                        string nickname = dp.GetString("nickname");
                        // The event is built with 0 in this success branch, and each value is
                        // stored under the same key it was read with, so handlers read playerId,
                        // id and nickname by those names.
                        GameEvent e = new GameEvent(0);
                        e.putData<int>("playerId", playerId);
                        e.putData<int>("id", id);
                        e.putData<string>("nickname", nickname);
                        this.SendNotification(AvalonConstants.REQUEST_FRIEND, e);
                        break;
                    case 1:
                        this.SendNotification(AvalonConstants.HINT_INFO, "好友数量不能超过100");
                        break;
                    case 2:
                        this.SendNotification(AvalonConstants.HINT_INFO, "已经发出申请");
                        break;
                    case 3:
                        this.SendNotification(AvalonConstants.HINT_INFO, "不能加自己为好友");
                        break;
                    case 4:
                        this.SendNotification(AvalonConstants.HINT_INFO, "你们已经是好友了");
                        break;
                }
            }
            catch (Exception e)
            { Debug.Log("BuyAvatarCommand.cs: " + e.Message); };
        }
    }
}
