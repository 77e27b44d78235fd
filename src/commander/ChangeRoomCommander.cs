/*
 * On a successful room change it stops every stream the local account is playing, stops publishing
 * if the account was speaking, and stops the sound manager's sound. Code 3 shows a hint that the
 * room does not exist, and other codes do nothing.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using com.game.core;
using com.avalon.gameRoomScene;

namespace com.avalon.commander
{
    public class ChangeRoomCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;
            int code = pack.GetInt(Constants.CODE);
            switch (code)
            {
                case AvalonConstants.SUCCESS:
                    Account account = App.getAccount(m_AppId);

                    account.stopAllPlay();

                    if (account.GetState().Id() == PlayerState.SPEAKING)
                    {
                        account.stopPublish();
                    }

                    SoundManager.GetInstance().stopSound();
                    break;
                case 3:
                    SendNotification(AvalonConstants.HINT_INFO, "房间不存在");
                    break;
                default:
                    break;
            }
        }
    }
}
