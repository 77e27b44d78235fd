/*
 * Loads the news list from a server packet. Entries whose "validate" flag is false are dropped,
 * and the rest are sent as ON_LOAD_NEWS. A nonzero code sends nothing. Parse errors stop the whole
 * list and are only logged.
 */
using com.game.core;
using System.Collections.Generic;
using System;
using LitJson;
using UnityEngine;
using com.avalon.entity;
using com.avalon.constant;
using PureMVC.Interfaces;
namespace com.avalon.commander
{
    public class NewsCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket jp = notification.Body as JsonPacket;
                int code = jp.GetInt(Constants.CODE);
                if(code == 0)
                {
                    JsonData list = jp.GetData("list");
                    List<NewsVO> newsVOList = new List<NewsVO>();
                    foreach(JsonData newsJson in list)
                    {
                        NewsVO newsVO = new NewsVO();
                        newsVO.Message = newsJson["message"].ToString();
                        // The "image" key feeds FileName.
                        newsVO.FileName = newsJson["image"].ToString();
						newsVO.Id = (int) newsJson["id"];
						newsVO.Validate = (bool) newsJson["validate"];
                        // The cast to long also accepts small values that LitJson holds as int.
                        newsVO.Time = (long) newsJson["time"];
                        // Only entries marked valid reach the list. Every entry is still parsed,
                        // so a bad invalid entry also aborts the list.
                        if (newsVO.Validate)
                        {
                            newsVOList.Add(newsVO);
                        }
                    }
                    // Listeners get no event at all on failure, not an empty list.
                    GameEvent gameEvent = new GameEvent(code);
                    gameEvent.putData<List<NewsVO>>("list", newsVOList);
                    SendNotification(AvalonConstants.ON_LOAD_NEWS,gameEvent);
                }
            }
            catch (Exception e)
            {
                Debug.Log("LoadNewsCommand.cs: " + e.Message);
            }
        }
    }
}
