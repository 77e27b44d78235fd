/*
 * Handles being logged in from another location. It notifies listeners, sets the logout flag, and
 * drops this app id's room and account.
 */
using System;
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using PureMVC.Interfaces;
using UnityEngine;

namespace com.avalon.commander
{
    public class OtherLocationLoginCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                // Sent first, so listeners can still reach the room and account before they are
                // removed.
                SendNotification(AvalonConstants.OTHER_LOCATION_LOGIN);
                // The logout flag is set to 1 here.
                Config.LOGOUT = 1;
                App.removeRoom(m_AppId);
                App.removeAccount(m_AppId);
            }
            catch (Exception e)
            {
                Debug.Log("DeleteFriendCommand.cs: " + e.Message);
            }
        }
    }
}
