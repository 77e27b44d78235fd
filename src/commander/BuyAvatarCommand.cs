/*
 * Reacts to an avatar purchase reply. Success sends ON_BUY_AVATAR with a GameEvent holding the
 * code. Code 1 shows the not-enough-diamond hint and code 5 the not-enough-coin hint. Any other
 * code produces no notification, and exceptions are only logged.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using com.game.core;
using UnityEngine;

namespace com.avalon.commander
{
    public class BuyAvatarCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket pack = notification.Body as JsonPacket;
                int code = pack.GetInt(Constants.CODE);
                // The event is built before the switch but is used only in the success case.
                GameEvent evt = new GameEvent(code);
                switch (code)
                {
                    case AvalonConstants.SUCCESS:
                        SendNotification(AvalonConstants.ON_BUY_AVATAR, evt);
                        break;
                    case 1:
                        SendNotification(AvalonConstants.HINT_INFO, MSG.DoNotHaveEnoughDiamond);
                        break;
                    case 5:
                        SendNotification(AvalonConstants.HINT_INFO, MSG.DoNotHaveEnoughCoin);
                        break;
                }
            }
            catch (System.Exception e)
            {
                Debug.Log("BuyAvatarCommand.cs: " + e.Message);
            }
        }
    }
}
