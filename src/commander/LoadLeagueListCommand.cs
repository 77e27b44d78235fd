/*
 * Turns a server packet listing leagues into view objects and broadcasts them with the total
 * count. The packet's result code seeds a GameEvent. Each JSON entry in "list" is copied field by
 * field into a LeagueItemVO. The list and "count" are attached to the event, and the event is sent
 * as ON_LOAD_LEAGUE_LIST. Any failure while reading stops the whole broadcast and is only logged.
 */
using System;
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.platform.utils;
using com.game.core;
using LitJson;
using PureMVC.Interfaces;
using UnityEngine;

namespace com.avalon.commander
{
    public class LoadLeagueListCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket jp = notification.Body as JsonPacket;
                // The event carries the server's result code whatever it is, so listeners must
                // check it themselves.
                GameEvent gameEvent = new GameEvent(jp.GetInt(Constants.CODE));
                // Stored separately from the list, so listeners get the server's total even when
                // this page holds fewer entries.
                int totalCount = jp.GetInt("count");
                JsonData list = jp.GetData("list");
                List<LeagueItemVO> itemList = new List<LeagueItemVO>();
                foreach(JsonData itemJson in list)
                {
                    LeagueItemVO item = new LeagueItemVO();
                    // LitJson's explicit casts throw InvalidCastException on a type mismatch, so
                    // one malformed entry abandons the whole list through the catch below.
                    int id = (int)itemJson["id"];
                    string leagueName = itemJson["name"].ToString();
                    string leagueDesc = itemJson["des"].ToString();
                    // LitJson reads a small createTime, such as 0, as an int; the long cast takes it too.
                    long createdTime = (long)itemJson["createTime"];
                    bool validate = (bool)itemJson["validate"];
                    int strength = (int)itemJson["shili"];
                    string owner = itemJson["founder"].ToString();
                    int founderId = (int)itemJson["founderId"];
                    int memberCount = (int)itemJson["memberCount"];
                    string image = itemJson["image"].ToString();
                    item.Id = id;
                    item.LeagueName = leagueName;
                    item.LeagueDesc = leagueDesc;
                    item.LeagueCreatedTime = createdTime;
                    // A createTime of 0 means no date, so LeagueFoundedDate keeps its default; for
                    // example 0 skips the conversion, while any other value goes through
                    // DateUtils.GetDateTime.
                    if (createdTime != 0)
                    {
                        item.LeagueFoundedDate = DateUtils.GetDateTime(createdTime);
                    }
                    item.image = image;
                    item.Validate = validate;
                    item.LeagueStrength =strength;
                    // Every league built here is flagged as not the player's own.
                    item.MyLeague = false;
                    item.LeagueMemberNum = memberCount;
                    item.LeagueOwner = owner;
                    item.FounderId = founderId;
                    itemList.Add(item);
                }
                gameEvent.putData<List<LeagueItemVO>>("list", itemList);
                gameEvent.putData<int>("totalCount",totalCount);
                // Sent only once every entry has parsed.
                SendNotification(AvalonConstants.ON_LOAD_LEAGUE_LIST, gameEvent);
            }
            catch (Exception e)
            {
                Debug.Log("DeleteFriendCommand.cs: " + e.Message);
            }
        }
    }
}
