/*
 * Turns a server reply that lists owned cloth items into MallItemVO objects and sends them to the
 * avatar list view. A code other than success only raises a network error hint.
 */
using System;
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.commander;
using com.game.core;
using LitJson;
using com.avalon.entity;
using PureMVC.Interfaces;
using UnityEngine;

namespace com.werewolf.command.gameLobbyScene.UserCenter
{
    public class LoadClothListCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket p = notification.Body as JsonPacket;
                int code = p.GetInt(Constants.CODE);
                GameEvent evt = new GameEvent(code);
                if (code == Status.SUCCESS)
                {
                    List<MallItemVO> list = new List<MallItemVO>();
                    // Each entry must carry itemId, fileName, id and expiryDate. A missing key or
                    // a value of another JSON type throws, and the catch below then drops the
                    // whole list without sending anything.
                    foreach (JsonData j in p.GetData("list"))
                    {
                        MallItemVO vo = new MallItemVO();
                        vo.ItemId = (int)j["itemId"];
                        vo.FileName = j["fileName"].ToString();
                        vo.Id = (int)j["id"];
                        vo.Date = (long)j["expiryDate"];
                        
                        list.Add(vo);
                    }

                    // Listeners read the items back under the key "list", and the GameEvent also
                    // carries the reply code.
                    evt.putData<List<MallItemVO>>("list", list);
                    SendNotification(AvalonConstants.ON_LOAD_AVATAR_LIST, evt);
                }
                else
                {
                    SendNotification(AvalonConstants.HINT_INFO, MSG.NETWORK_ERROR);
                }
            }
            catch (Exception e)
            {
                Debug.Log("LoadClothListCommand: " + e.Message);
            }

        }

        
    }
}
