/*
 * Applies a server reply to the current app account's avatar, then notifies listeners with the
 * reply code whether or not it succeeded.
 */
using System;
using System.Text;
using com.avalon.constant;
using com.avalon.commander;
using com.game.core;
using com.avalon.entity;
using PureMVC.Interfaces;
using UnityEngine;

namespace com.werewolf.command.gameLobbyScene.UserCenter
{
    public class UseAvatarCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                Account account = App.getAccount(m_AppId);
                JsonPacket p = notification.Body as JsonPacket;
                int code = p.GetInt(Constants.CODE);
                // Only a success code changes the account. On failure the avatar keeps its earlier
                // item, file name and in-use flag, yet ON_USE_AVATAR is still sent so the view can
                // react to the code.
                if (code == AvalonConstants.SUCCESS)
                {
                    account.Avatar.ItemId = p.GetInt("itemId");
                    account.Avatar.InUse = true;
                    account.Avatar.FileName = p.GetString("fileName");
                }

                GameEvent evt = new GameEvent(code);
                SendNotification(AvalonConstants.ON_USE_AVATAR, evt);
            }
            catch(Exception e)
            {
                Debug.Log("UseAvatarCommand.cs: " + e.Message);
            }
        }
    }
}
