/*
 * Shows a hint that the login has expired and the user must log in again. The notification body is
 * ignored, and any exception raised while sending is caught and logged.
 */
using System;
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;
using UnityEngine;

namespace com.avalon.commander
{
    public class UnloginCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                this.SendNotification(AvalonConstants.HINT_INFO, "登录失效，请重新登录");
            }
            catch (Exception e)
            { Debug.Log("LoadNewsCommand.cs: " + e.Message); };
        }
    }
}
