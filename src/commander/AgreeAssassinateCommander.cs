/*
 * Records one player's answer on that player's YoN field, finding the player by seat index. It
 * shows a hint for the values 1 and 2 and then sends AGREE_ASSASSINATE.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using com.avalon.utils;
using PureMVC.Interfaces;
using com.game.core;

namespace com.avalon.commander
{
    public class AgreeAssassinateCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;

            int index = pack.GetInt("index");
            int yon = pack.GetInt("yon");

            Player player = App.getRoom(m_AppId).findPlayerFromPresentByIndex(index);
            player.YoN = yon;

            switch (player.YoN)
            {
                case 1:
                    // The hint shows the seat one-based, so seat index 0 appears as 1. Any YoN
                    // value other than 1 or 2 shows no hint, but AGREE_ASSASSINATE is still sent.
                    SendNotification(AvalonConstants.HINT_INFO, MessageUtils.Instance().getMessage("mes1019", (player.Index + 1).ToString(), "同意"));
                    break;
                case 2:
                    SendNotification(AvalonConstants.HINT_INFO, MessageUtils.Instance().getMessage("mes1019", (player.Index + 1).ToString(), "反对"));
                    break;
            }

            SendNotification(AvalonConstants.AGREE_ASSASSINATE);
        }
    }
}
