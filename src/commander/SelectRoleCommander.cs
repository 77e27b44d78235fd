/*
 * Handles the reply to choosing an identity card. Code 0 sends SELECT_ROLE and a success hint
 * naming the chosen role. Code 1 says another player already took it. Code 2 also sends
 * SELECT_ROLE, with a hint that a card was already chosen.
 */
using com.avalon.constant;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;
using System.Collections.Generic;


namespace com.avalon.commander
{
    public class SelectRoleCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;
            int code = dp.GetInt("code");
            // The names are indexed by the server's job number, and slot 0 is empty, so job values
            // 1 to 8 pick the eight listed names in order.
            List<string> roles = new List<string> { "", "梅林", "莫德雷德", "莫甘娜", "奥伯伦", "派西维尔", "刺客", "忠臣", "爪牙" };
            switch (code)
            {
                case 0:
                    int job = dp.GetInt("job");

                    this.SendNotification(AvalonConstants.SELECT_ROLE);
                    this.SendNotification(AvalonConstants.HINT_INFO, string.Format("成功选择了{0}", roles[job]));
                    break;
                case 1:
                    this.SendNotification(AvalonConstants.HINT_INFO, "已经被其他玩家选取");
                    break;
                case 2:
                    this.SendNotification(AvalonConstants.SELECT_ROLE);
                    this.SendNotification(AvalonConstants.HINT_INFO, "已经选择了身份牌");
                    break;


            }
        }
    }
}
