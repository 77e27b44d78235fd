/*
 * Handles the expedition reply only for code 1, showing a hint that the expedition was already
 * carried out. Every other code, success included, is ignored here.
 */
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using com.game.core;

namespace com.avalon.commander
{
    public class ExpeditionCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;
            int code = pack.GetInt("code");
            switch (code)
            {
                case 1:
                    SendNotification(AvalonConstants.HINT_INFO, "已经执行过出征");
                    break;
            }
        }
    }
}
