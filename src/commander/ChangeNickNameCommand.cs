/*
 * On a successful nickname change it copies the new nickname from the reply into the current
 * account and sends ON_UPDATE_ACCOUNT_INFO so views refresh. Any other code is ignored without a
 * hint.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using com.game.core;

namespace com.avalon.commander
{
    public class ChangeNickNameCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;
            int code = pack.GetInt(Constants.CODE);
            if (code == AvalonConstants.SUCCESS)
            {
                var account = App.getAccount(m_AppId);
                account.Nickname = pack.GetString("nickname");
                SendNotification(AvalonConstants.ON_UPDATE_ACCOUNT_INFO);
            }
        }
    }
}
