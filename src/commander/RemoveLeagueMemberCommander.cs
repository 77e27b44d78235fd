/*
 * Turns the server's answer to a league member removal into notifications. Code 0 sends
 * ON_REMOVE_LEAGUE_MEMBER with the member's id. Codes 1 to 3 send a hint: no permission, the
 * target's score is too low to be made chairman, or the target is not a guild member. Other codes
 * send nothing.
 */
using com.avalon.constant;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class RemoveLeagueMemberCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;
            int code = dp.GetInt(Constants.CODE);
            switch (code)
            {
                case 0:
                    int id = dp.GetInt("id");
                    this.SendNotification(AvalonConstants.ON_REMOVE_LEAGUE_MEMBER, id);
                    break;
                case 1:
                    this.SendNotification(AvalonConstants.HINT_INFO, "您没有权限");
                    break;
                case 2:
                    this.SendNotification(AvalonConstants.HINT_INFO, "对方积分不足，不能授权主席");
                    break;
                case 3:
                    this.SendNotification(AvalonConstants.HINT_INFO, "对方不是公会成员");
                    break;
            }
        }

    }
}
