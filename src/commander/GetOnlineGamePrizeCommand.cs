/*
 * Handles an online-game prize reply. The account's game time is updated for every code. Code 0
 * then credits the coin prize and announces it, and code 1 shows a not-enough-game-time hint.
 */
using PureMVC.Interfaces;
using com.avalon.constant;
using com.game.core;
using com.avalon.entity;
using UnityEngine;

namespace com.avalon.commander
{
	public class GetOnlineGamePrizeCommand : AvalonBaseCommander
	{
		public override void Execute (INotification notification)
		{
			try {
				JsonPacket packet = notification.Body as JsonPacket;
				int code = packet.GetInt (Constants.CODE);
				// The game time is read and stored before the code switch, so it is refreshed even
				// when the claim is refused.
				int gameTime = packet.GetInt ("gameTime");
				Account account = App.getAccount (m_AppId);
				account.GameTime = gameTime;
				switch (code) {
				case 0:	
					int coin = packet.GetInt ("coin");

					account.Coin = account.Coin + coin;

					GameEvent prizeEvent = new GameEvent (0);

					prizeEvent.putData<int> ("type", 0);
					prizeEvent.putData<int> ("prize", coin);

					SendNotification (AvalonConstants.ON_GET_ONLINE_GAME_PRIZE, prizeEvent);
					SendNotification (AvalonConstants.ON_UPDATE_ACCOUNT_INFO);
					break;
				case 1:{
					SendNotification (AvalonConstants.HINT_INFO, "游戏时间不足，不能领取奖励");
				}
					break;
				}
		
			} catch (System.Exception e) {
				Debug.Log ("AcceptFriendshipRequestCommand.cs: " + e.Message);
			}
		}
				
			
	}
}
