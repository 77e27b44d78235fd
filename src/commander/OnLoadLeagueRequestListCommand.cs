/*
 * Parses pending join requests into LeagueMemberVOs and sends them as GET_LEAGUE_MEMBER_REQUEST.
 * It works the same way as the member list, but with no count. The result code rides on the event
 * unchecked, and a parse failure only logs.
 */
using System;
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using LitJson;
using PureMVC.Interfaces;
using UnityEngine;

namespace com.avalon.commander
{
    public class OnLoadLeagueRequestListCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket jp = notification.Body as JsonPacket;
                GameEvent gameEvent = new GameEvent(jp.GetInt(Constants.CODE));
                JsonData list = jp.GetData("list");
                List<LeagueMemberVO> itemList = new List<LeagueMemberVO>();
                foreach (JsonData itemJson in list)
                {
                    LeagueMemberVO item = new LeagueMemberVO();
                    // "id" is the request record's id and goes to item.Id. The applicant's player
                    // id comes from "player".
                    int  id = (int) itemJson["id"];
                    int sex = (int) itemJson["sex"];
                    string nickname = itemJson["nickname"].ToString();
                    int playerId = (int) itemJson["player"];
                    // The "levels" value becomes the applicant's leagueLevel.
                    int level = (int) itemJson["levels"];
                    string url = itemJson["headImgUrl"].ToString();
                    item.Id = id;
                    item.Player.Id = playerId;
                    item.Player.Sex = (byte) sex;
                    item.Player.Head = url;
                    item.Player.Nickname = nickname;
                    item.Player.leagueLevel = level;
                    itemList.Add(item);
                }
                // Unlike the member list, no count is attached.
                gameEvent.putData<List<LeagueMemberVO>>("list", itemList);
                SendNotification(AvalonConstants.GET_LEAGUE_MEMBER_REQUEST, gameEvent);
            }
            catch (Exception e)
            {
                Debug.Log("DeleteFriendCommand.cs: " + e.Message);
            }
        }
    }
}
