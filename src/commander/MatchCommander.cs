/*
 * Turns any incoming notification into MATCH_FAILED, ignoring its body.
 */
using com.game.core;
using com.avalon.constant;
using com.avalon.entity;
using PureMVC.Interfaces;

namespace com.avalon.commander
{
    public class MatchCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            SendNotification(AvalonConstants.MATCH_FAILED);
        }
    }
}
