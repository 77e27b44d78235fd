/*
 * Handles the reply to creating a league room. On code 0, it stores the new diamond balance on the
 * account, builds a RoomItem from the reply, raises CREATE_LEAGUE_ROOM, and then asks for an
 * account-info refresh. Codes 1 and 3 to 8 map to hints, except 2 and 7, which are silent like any
 * unknown code.
 */
using PureMVC.Interfaces;
using com.game.core;
using com.avalon.entity;
using com.avalon.constant;
using LitJson;

namespace com.avalon.commander
{
    public class OnCreateLeagueRoomCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {

			JsonPacket jp = notification.Body as JsonPacket;
            int code = jp.GetInt(Constants.CODE);
            switch(code)
            {
                case 0:
                    int diamond = jp.GetInt("diamond");
                    Account account = App.getAccount(m_AppId);
                    // The server's balance replaces the local one rather than being subtracted
                    // locally.
                    account.Diamonds = diamond;
                    int level = jp.GetInt("level");
                    string name = jp.GetString("name");
                    string desc = jp.GetString("des");
                    int id = jp.GetInt("roomId");
                    // Only the description, name, level and id are filled on the new item.
                    RoomItem roomItem = new RoomItem();
                    roomItem.Des = desc;
                    roomItem.Name = name;
                    roomItem.Level = level;
                    roomItem.Id = id;
                    SendNotification(AvalonConstants.CREATE_LEAGUE_ROOM, roomItem);
                    // Sent after the room notification, so the balance display updates once the
                    // room is announced.
                    SendNotification(AvalonConstants.ON_UPDATE_ACCOUNT_INFO);
                    break;
                case 1:
                    // Codes 1 and 6 both report a missing permission.
                    SendNotification(AvalonConstants.HINT_INFO, "您没有权限创建房间");
                    break;
                case 2:
                    break;
                case 3:
                    SendNotification(AvalonConstants.HINT_INFO, "钻石不足，请去充值");
                    break;
                case 4:
                    // Code 4 rejects names shorter than 5 or longer than 20 characters, and code 5
                    // below rejects descriptions outside 5 to 50.
                    SendNotification(AvalonConstants.HINT_INFO, "房间名称不能小于5个字符或大于20个字符");
                    break;
                case 5:
                    SendNotification(AvalonConstants.HINT_INFO, "房间描述不能小于5个字符或大于50个字符");
                    break;
                case 6:
                    SendNotification(AvalonConstants.HINT_INFO, "您没有权限创建房间");
                    break;
                case 7:
                    break;
                case 8:
                    // Code 8 rejects passwords longer than 8 characters.
                    SendNotification(AvalonConstants.HINT_INFO, "密码不能大于8个字符");
                    break;
                default:
                    break;
            }
        }   
    }
}
