/*
 * Parses a page of league members into LeagueMemberVOs and sends them with the server's count as
 * GET_LEAGUE_MEMBER_LIST. The event carries whatever result code the packet had. Any parse failure
 * drops the whole page and is only logged.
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
    public class OnLoadLeagueMemberListCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket jp = notification.Body as JsonPacket;
                GameEvent gameEvent = new GameEvent(jp.GetInt(Constants.CODE));
                // Kept apart from the list so listeners can use the server's total for paging.
                int count = jp.GetInt("count");
                JsonData list = jp.GetData("list");
                List<LeagueMemberVO> itemList = new List<LeagueMemberVO>();
                foreach (JsonData itemJson in list)
                {
                    LeagueMemberVO item = new LeagueMemberVO();
                    // "id" is the membership record's own id, while "player" below is the member's
                    // player id. They go to item.Id and item.Player.Id.
                    int  id = (int) itemJson["id"];
                    int sex = (int) itemJson["sex"];
                    string nickname = itemJson["nickname"].ToString();
                    int playerId = (int) itemJson["player"];
                    // The "levels" value becomes the player's league level.
                    int level = (int) itemJson["levels"];
                    string url = itemJson["headImgUrl"].ToString();
                    item.Id = id;
                    item.Player.Id = playerId;
                    // Sex is narrowed from int to byte.
                    item.Player.Sex = (byte) sex;
                    item.Player.Head = url;
                    item.Player.Nickname = nickname;
                    item.Player.leagueLevel = level;
                    itemList.Add(item);
                }
                gameEvent.putData<List<LeagueMemberVO>>("list", itemList);
                gameEvent.putData<int>("count",count);
                // Sent only after every entry has parsed.
                SendNotification(AvalonConstants.GET_LEAGUE_MEMBER_LIST, gameEvent);
            }
            catch (Exception e)
            {
                Debug.Log("DeleteFriendCommand.cs: " + e.Message);
            }
        }
    }
}
