/*
 * Overwrites the account's diamonds, coins, score and game time with the server's values, then
 * raises ON_UPDATE_ACCOUNT_INFO.
 */
using com.game.core;
using com.avalon.constant;
using com.avalon.entity;
using PureMVC.Interfaces;

namespace com.avalon.commander
{
    public class OnPlayerProfileUpdateCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket jp = notification.Body as JsonPacket;
            Account account = App.getAccount(m_AppId);
            // These are absolute values from the server, not increments.
            account.Diamonds = jp.GetInt("diamond");
			account.Coin = jp.GetInt ("coin");
			account.score = jp.GetInt ("score");
			account.GameTime = jp.GetInt ("gameTime");
			SendNotification(AvalonConstants.ON_UPDATE_ACCOUNT_INFO);
        }
    }
}
