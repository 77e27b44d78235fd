/*
 * Handles a server reply by its code. On success it records a message in the current app's room
 * through addKaiHuangMsg using the room name, room id and count from the reply. On code 1 it shows
 * a hint with the seconds that must pass before another message may be sent.
 */
using PureMVC.Interfaces;
using com.avalon.entity;
using com.avalon.constant;
using com.game.pureMVC;
using com.game.core;
using com.avalon.commander;

namespace com.avalon.command
{
    public class ReclamationCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;
            // The code is read as a long and narrowed to int so it can be matched against the int
            // case labels.
            int code = (int)pack.GetLong(Constants.CODE);

            switch (code)
            {
                case AvalonConstants.SUCCESS:
                    string name = pack.GetString("room");
                    int roomId = pack.GetInt("roomId");
                    int count = pack.GetInt("count");
                    App.getRoom(m_AppId).addKaiHuangMsg(roomId, name, count);
                    break;
                case 1:
                    int remain = pack.GetInt("remain");
                    SendNotification(AvalonConstants.HINT_INFO, string.Format("请在{0}秒后再发送信息", remain));
                    break;
            }
        }
    }
}
