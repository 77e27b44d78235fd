/*
 * Loads the mall catalogue from a server packet into the store list. On result code 0, each entry
 * of "list" becomes a MallItemVO, is added to StoreItemListCtrl, and is then passed on for
 * asset-bundle bookkeeping. A nonzero code only raises the network-error hint.
 */
using System;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.utils;
using com.game.core;
using LitJson;
using PureMVC.Interfaces;
using UnityEngine;

namespace com.avalon.commander
{
    public class LoadMallItemCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket jp = notification.Body as JsonPacket;
                int code = jp.GetInt(com.game.core.Constants.CODE);
                if (code == 0)
                {
                    JsonData list = jp.GetData("list");
                    foreach (JsonData mallItemJson in list)
                    {
                        MallItemVO mallItem = new MallItemVO();
                        // Both Id and ItemId come from the same "id" key.
                        mallItem.Id = (int)mallItemJson["id"];				
						mallItem.ItemId = (int) mallItemJson["id"];
						mallItem.FileName = mallItemJson["fileName"].ToString();
						mallItem.Price = (int) mallItemJson["price"];
						mallItem.Validate = (int) mallItemJson["validate"];
						// Read as int, then narrowed to byte. In C#'s default unchecked context,
						// values above 255 wrap; for example 256 becomes 0.
						mallItem.CoinType = (byte) (int) mallItemJson["coinType"];
						mallItem.TargetVersionNum = (int) mallItemJson["version"];
						// Items are added one at a time. If a later entry throws, the items
						// already added stay in the store list.
						StoreItemListCtrl.GetInstance ().AddItem(mallItem);
						CommonMediatorMethods.ProcessAssetBundleRecord (mallItem);
                    }
                }
                else
                {
                    SendNotification(AvalonConstants.HINT_INFO, MSG.NETWORK_ERROR);
                }
            }
            catch (Exception e)
            {
                Debug.Log("LoadMallItemCommand.cs: " + e.Message);
            }
        }
    }
}
