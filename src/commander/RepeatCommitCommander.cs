/*
 * Shows a hint asking the user not to submit again, without reading the notification body.
 */
using com.avalon.constant;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class RepeatCommitCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            this.SendNotification(AvalonConstants.HINT_INFO,"请不要重复提交");
            
        }
    }


}
