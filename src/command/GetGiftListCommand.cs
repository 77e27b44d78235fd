/*
 * Rebuilds the shared gift list from a server reply. For each entry, it makes a GiftVO, adds it to
 * GiftListCtrl, processes its asset bundle record and starts its asset bundle load, in that order.
 * Exceptions are logged and passed to SendError.
 */
using System;
using com.avalon.commander;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.platform.utils;
using com.avalon.utils;
using com.game.core;
using PureMVC.Interfaces;
using UnityEngine;

namespace com.avalon.command
{
	public class GetGiftListCommand : AvalonBaseCommander
	{
		public override void Execute(INotification notification)
		{
			try
			{
				JsonPacket jsonPacket = notification.Body as JsonPacket;
				int code = jsonPacket.GetInt(Constants.CODE);

				// The list is cleared before the code is checked, so a non-zero code leaves it
				// empty.
				GiftListCtrl.GetInstance().GetGiftList().Clear();
				LitJson.JsonData gifts = jsonPacket.GetData("list");
				if(0 == code)
				{
					// A missing or mistyped field throws out of the loop. Entries added before it
					// stay in the list and the rest are dropped, with the exception reported
					// through SendError.
					foreach (LitJson.JsonData data in gifts)
					{
						GiftVO giftVO = new GiftVO();
						giftVO.Id = (int)data["id"];
						giftVO.FileName = data["fileName"].ToString();
						giftVO.Prize = (int)data["prize"];
						giftVO.Cost = (int)data["cost"];
						giftVO.Charm = (int)data["charm"];
						giftVO.TargetVersionNum = (int)data["version"];
						giftVO.Validate = (bool)data["validate"];
                        giftVO.Name = (string)data["name"];
                        giftVO.Type = (int)data["type"];
						GiftListCtrl.GetInstance().AddGift(giftVO);
						CommonMediatorMethods.ProcessAssetBundleRecord(giftVO);
						GiftAssetBundleLoader.LoadAssetBundle(giftVO);
					}
				}
			}
			catch (Exception e)
			{
                Debug.Log("GetGiftListCommand.cs: " + e);
				
				SendError(e);
			}
		}
	}
}
