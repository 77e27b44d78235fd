/*
 * Maps the reply to a league update onto hints. Code 0 reports success, code 1 reports that the
 * player is not in a league, codes 2 and 3 report missing permission, and codes 4 and 5 report
 * length limits. Other codes are silent.
 */
using PureMVC.Interfaces;
using com.game.core;
using com.avalon.entity;
using com.avalon.constant;
using LitJson;

namespace com.avalon.commander
{
    public class OnUpdateLeagueCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
			JsonPacket jp = notification.Body as JsonPacket;
			int code = jp.GetInt(Constants.CODE);
			switch(code)
			{
				case 0:
					SendNotification(AvalonConstants.HINT_INFO, "更新成功");
					break;
				case 1:
					SendNotification(AvalonConstants.HINT_INFO, "您没有加入公会");
					break;
				case 2:
					SendNotification(AvalonConstants.HINT_INFO, "您的权限不足");
					break;
				case 3:
					SendNotification(AvalonConstants.HINT_INFO, "您的权限不足");
					break;
				case 4:
					// The name must be 5 to 10 characters, and the declaration in code 5 must be 5
					// to 60.
					SendNotification(AvalonConstants.HINT_INFO, "名称不能少于5个字符，大于10个字符");
					break;
				case 5:
					SendNotification(AvalonConstants.HINT_INFO, "公会宣言不能少于5个字符，大于60个字符");
					break;
			}
        }
    }
}
