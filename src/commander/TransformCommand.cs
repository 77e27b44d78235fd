/*
 * Handles the reply to a diamond transfer. On code 0 the account's diamond count is replaced by
 * the server's value, and a success hint, ON_UPDATE_ACCOUNT_INFO and ON_TRANSFORM go out in that
 * order. Codes 1 to 3 hint at too few diamonds, an unknown player, or the user not being a silver
 * merchant. Any exception inside is caught and logged to the Unity console.
 */
using System;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;
using UnityEngine;
using com.avalon.constant;
using com.avalon.entity;

namespace com.avalon.commander
{
    public class TransformCommand : BaseCommand
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket dp = notification.Body as JsonPacket;
                int code = dp.GetInt(Constants.CODE);
                // The event is built from the reply code before the switch but is sent only on
                // success, so the event ON_TRANSFORM carries always has code 0.
                GameEvent e = new GameEvent(code);
                Account account = App.getAccount(m_AppId);
                switch (code)
                {
                    case 0:
                        int diamond = dp.GetInt("diamond");
                        account.Diamonds = diamond;
                        this.SendNotification(AvalonConstants.HINT_INFO, "转账成功!");
                        this.SendNotification(AvalonConstants.ON_UPDATE_ACCOUNT_INFO);
                        this.SendNotification(AvalonConstants.ON_TRANSFORM, e); 
                        break;
                    case 1:
                        this.SendNotification(AvalonConstants.HINT_INFO, "钻石不足!");
                        break;
                    case 2:
                        this.SendNotification(AvalonConstants.HINT_INFO, "玩家不存在!");
                        break;
                    case 3:
                        this.SendNotification(AvalonConstants.HINT_INFO, "您当前不是银商!");
                        break;
                }
            }
            catch (Exception e)
            { Debug.Log("TransformCommand.cs: " + e.Message); };
        }
    }
}
