/*
 * Shows the "not enough coins" hint whenever this command runs.
 */
using com.game.core;
using com.avalon.constant;
using com.avalon.entity;
using PureMVC.Interfaces;

namespace com.avalon.commander
{
    public class NotEnoughCoinCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket jp = notification.Body as JsonPacket;
            SendNotification(AvalonConstants.HINT_INFO, "没有足够的金币");
        }
    }
}
