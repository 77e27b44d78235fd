/*
 * Applies a daily-task prize reply. Code 0 credits the prize to the cached account's coins and
 * announces it, codes 1 and 2 show a hint, and any other code does nothing.
 */
using PureMVC.Interfaces;
using com.avalon.entity;
using com.avalon.constant;
using com.game.core;

namespace com.avalon.commander
{
	public class GetDailyTaskPrizeCommander : AvalonBaseCommander
	{
		public override void Execute (INotification notification)
		{
			JsonPacket packet = notification.Body as JsonPacket;
			int code = packet.GetInt (Constants.CODE);
			switch (code) {
			case 0:
				Account account = App.getAccount (m_AppId);
				int id = packet.GetInt ("id");
				int prize = packet.GetInt ("prize");

				// The coins are credited before both notifications, so the account-info refresh
				// already sees the new balance.
				account.Coin = account.Coin + prize;

				GameEvent prizeEvent = new GameEvent (0);

				prizeEvent.putData<int> ("id", id);
				prizeEvent.putData<int> ("type", 0);
				prizeEvent.putData<int> ("prize", prize);

				SendNotification (AvalonConstants.ON_GET_DAILY_TASK_PRIZE, prizeEvent);
				SendNotification (AvalonConstants.ON_UPDATE_ACCOUNT_INFO);
				break;
			case 1:
				SendNotification (AvalonConstants.HINT_INFO, "还没有完成任务，不能领取奖励");
				break;
			case 2:
				SendNotification (AvalonConstants.HINT_INFO, "已经领取了奖励");
				break;
			}
		}
	}
}
