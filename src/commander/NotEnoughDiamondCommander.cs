/*
 * Shows the hint that diamonds are short and suggests buying more.
 */
using com.game.core;
using com.avalon.constant;
using com.avalon.entity;
using PureMVC.Interfaces;

namespace com.avalon.commander
{
    public class NotEnoughDiamondCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            SendNotification(AvalonConstants.HINT_INFO, "钻石不足，请去购买钻石");
        }
    }
}
