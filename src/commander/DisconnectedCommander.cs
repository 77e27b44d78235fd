/*
 * Forwards a disconnect as the ON_DISCONNECTED notification and does not read the notification's
 * body.
 */
using PureMVC.Interfaces;
using com.avalon.commander;
using com.avalon.constant;

namespace com.avalon.commander
{
    public class DisconnectedCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            SendNotification(AvalonConstants.ON_DISCONNECTED);
        }
    }
}
