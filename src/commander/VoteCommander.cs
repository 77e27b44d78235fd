/*
 * Turns a vote reply into a VOTE notification carrying the packet's boolean value, unless code 1
 * marks a repeated vote, which only shows a hint; any other code counts as accepted.
 */
namespace com.avalon.commander {
	//============================================================
	// <T>投票</T>
	//============================================================
	using PureMVC.Interfaces;
	using com.game.core;
	using constant;
    
	public class VoteCommander : AvalonBaseCommander {
		
		public override void  Execute(INotification notification)
		{
			JsonPacket jp = notification.Body as JsonPacket;
            if (jp.GetInt("code") == 1) {
                SendNotification(AvalonConstants.HINT_INFO, "不能重复投票");
                return;
            }
            bool value = jp.GetBool("value");
            SendNotification(AvalonConstants.VOTE, value);
		}
	}
}
