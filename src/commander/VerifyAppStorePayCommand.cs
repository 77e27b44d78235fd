/*
 * Handles the server's verdict on an App Store purchase. In both the success and the failure
 * branch the transaction id is removed from the platform's pending list. A success that carries a
 * diamond count sets the account balance, and a failure asks the user to retry.
 */
using System;
using com.game.core;
using PureMVC.Interfaces;
using UnityEngine;
using com.avalon.constant;
using LitJson;
using com.avalon.entity;
using com.avalon.platform.utils;

namespace com.avalon.commander
{
	public class VerifyAppStorePayCommand:AvalonBaseCommander
	{
		public override void Execute(INotification notification)
		{
			try {
				JsonPacket jp = notification.Body as JsonPacket;
				if (jp.GetInt(Constants.CODE)==0) {
					string transactionId=jp.GetString("transactionId");
					PlatFormCallUtils.getInstance().RemoveTransaction(transactionId);
					if (jp.Contains("diamond")) {
						int diamond=jp.GetInt("diamond");
						Account account = App.getAccount(m_AppId);
						// The server's value replaces the balance rather than being added to it.
						account.Diamonds=diamond;
						SendNotification(AvalonConstants.HINT_INFO,"充值成功");
					}
				}else{
					string transactionId=jp.GetString("transactionId");
					PlatFormCallUtils.getInstance().RemoveTransaction(transactionId);
					SendNotification (AvalonConstants.HINT_INFO, "充值失败，请重试");
				}
				// Sent after either branch; an exception skips it, because the catch only logs.
				SendNotification (AvalonConstants.ON_VERIFY_APP_STORE_PAY);
			} catch (Exception e) {
				Debug.Log ("VerifyAppStorePayCommand.cs: "+e.Message);
			}
		}
	}
}
