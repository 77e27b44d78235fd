/*
 * Handles the reply to the daily sign-in. On code 0 the prize goes to coins when type equals
 * TYPE_COIN and to diamonds for any other type. ON_UPDATE_ACCOUNT_INFO refreshes account views
 * before ON_SIGN delivers a GameEvent with prize, type and day. Code 1 hints that today's sign-in
 * is already done.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class SignCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;
            int code = dp.GetInt(Constants.CODE);
            switch (code)
            {
                case 0:
                    int prize = dp.GetInt("prize");
                    int type = dp.GetInt("type");
                    int day = dp.GetInt("day");
                    GameEvent e = new GameEvent(0);
                    e.putData<int>("prize", prize);
                    e.putData<int>("type", type);
                    e.putData<int>("day", day);
                    Account account = App.getAccount(m_AppId);
                    if (type == (int)QueryPrizeType.TYPE_COIN)
                    {
                        // The prize is added to the current balance rather than replacing it, so
                        // 100 coins plus a prize of 20 gives 120.
                        account.Coin += prize;
                    }
                    else
                    {
                        account.Diamonds += prize;
                    }
                    this.SendNotification(AvalonConstants.ON_UPDATE_ACCOUNT_INFO);
                    this.SendNotification(AvalonConstants.ON_SIGN, e);
                    break;
                case 1:
                    this.SendNotification(AvalonConstants.HINT_INFO, "今天的签到已经完成");
                    break;
            }

        }
    }
}
