/*
 * Handles the login reply. On code 0, it loads the player data into the account, reports the
 * device token for iOS or Android, and raises LOGIN. Codes 1 to 3 show hints, and other codes do
 * nothing.
 */
using com.avalon.entity;
using com.avalon.constant;
using PureMVC.Interfaces;
using com.game.core;
using LitJson;
using UnityEngine;

namespace com.avalon.commander
{
    public class LoginCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket jp = notification.Body as JsonPacket;
            int code = jp.GetInt(Constants.CODE);
            switch (code)
            {
                case 0:
                    JsonData player = jp.GetData("player");
                    // Passed as the body of LOGIN for listeners to act on.
                    int loginCode = jp.GetInt("code");
                    // The account is filled before the device report, so the proxy call follows a
                    // populated account.
                    App.getAccount(m_AppId).copyFrom(player);
                    // The device token is sent only when it is set. Platform 0 means iPhone and 1
                    // means Android. Other platforms send nothing.
                    if (Config.DEVICE !=null)
					{
						if(Application.platform == RuntimePlatform.IPhonePlayer)
						{
							RetrieveProxy().sendDevice(0, Config.DEVICE);
						}
					    else if (Application.platform == RuntimePlatform.Android)
					    {
					        RetrieveProxy().sendDevice(1, Config.DEVICE);
					    }
					}
                    SendNotification(AvalonConstants.LOGIN, loginCode);
                    break;
                // Codes 1 and 2 both ask the user to log in again.
                case 1:
                    SendNotification(AvalonConstants.HINT_INFO, "登录无效，请重新登录");
                    break;
                case 2:
                    SendNotification(AvalonConstants.HINT_INFO, "登录无效，请重新登录");
                    break;
                case 3:
                    // Code 3 tells the user the account is invalid and to contact an
                    // administrator.
                    SendNotification(AvalonConstants.HINT_INFO, "账号无效，请联系管理员");
                    break;
                default:
                    break;
            }
           
        }
    }
}
