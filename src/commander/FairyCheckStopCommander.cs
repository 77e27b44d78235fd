/*
 * Finishes a fairy check. The target replaces the checker as the room's Fairy and the checker is
 * flagged IsChecked. A Checker holding the two seat indexes is pushed onto the room and sent with
 * FAIRY_CHECK_STOP after a system message.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using com.game.core;

namespace com.avalon.commander
{
    public class FairyCheckStopCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;
            int fairyIndex = pack.GetInt("fairy");
            int targetIndex = pack.GetInt("target");

            Room room = App.getRoom(m_AppId);
            Player fairy = room.findPlayerFromPresentByIndex(fairyIndex);
            Player target = room.findPlayerFromPresentByIndex(targetIndex);
            room.Fairy = target;
            fairy.IsChecked = true;

            Checker check = new Checker((short)fairyIndex, (short)targetIndex);
            room.pushCheck(check);

            // Seats are shown one-based, so target index 3 appears as 4.
            room.addMsg(Player.newInstanc((int)Role.AUDIENCE), MSGType.SYSTEM, "mes1018", (targetIndex + 1).ToString(), (targetIndex + 1).ToString());

            SendNotification(AvalonConstants.FAIRY_CHECK_STOP, check);
        }
    }
}
