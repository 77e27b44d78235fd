/*
 * Stores the role the server assigned to the signed-in player and raises MY_ROLE_INFO.
 */
using PureMVC.Interfaces;
using com.avalon.constant;
using com.game.core;
using com.avalon.entity;

namespace com.avalon.commander
{
    public class MyRoleInfoCommander :AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket jp = notification.Body as JsonPacket;
            int role = jp.GetInt("role");
            Account account = App.getAccount(m_AppId);
            // The integer is cast straight to Role without a range check, so a value with no named
            // member is still stored.
            account.Role = ((Role) role);
            SendNotification(AvalonConstants.MY_ROLE_INFO);
        }
    }
}
