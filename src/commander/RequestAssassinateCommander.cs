/*
 * Handles the reply to a request to make the assassination strike. On code 0 the seat index is
 * resolved to a seated player and REQUEST_ASSASSINATE is sent with that player. If the seat
 * belongs to the local account, a hint to wait for teammates' agreement follows.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class RequestAssassinateCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;
            int code = dp.GetInt("code");
            if (code == 0)
            {
                int index = dp.GetInt("index");
                Room room = App.getRoom(m_AppId);
                Player player = room.findPlayerFromPresentByIndex(index);
                this.SendNotification(AvalonConstants.REQUEST_ASSASSINATE, player);
                Account account = App.getAccount(m_AppId);
                if (account.Index == index)
                {
                    this.SendNotification(AvalonConstants.HINT_INFO, "请等待同伴同意");
                }
            }
            else
            {
                // Every non-zero code gets the same hint: a strike was already requested, so try
                // again after three minutes.
                this.SendNotification(AvalonConstants.HINT_INFO, "已经申请过下刀，请3分钟后再次申请");
            }
        }
    }


}
