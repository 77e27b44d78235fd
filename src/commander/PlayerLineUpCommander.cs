/*
 * Handles the server's reply to a request to join the mic queue. On code 0 the seated player with
 * the given id is marked MIC_WAIT and added to the room's mic queue, and then two notifications go
 * out. Code 1 shows a hint that this round's queue turns are all used, and any other code does
 * nothing.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class PlayerLineUpCommander : AvalonBaseCommander
    {

        public override void Execute(INotification notification)
        {
            Room room = App.getRoom(m_AppId);
            JsonPacket dp = notification.Body as JsonPacket;
            int code = dp.GetInt(Constants.CODE);

            switch (code)
            {
                case 0:
                    int playerId = dp.GetInt("playerId");
                    Player player = room.findPlayerFromPresentById(playerId);
                    player.SetState(PlayerState.MIC_WAIT);
                    // The player's state and the queue are both updated before the notifications
                    // are sent, so handlers see the changed room.
                    room.addMicQueue(player);
                    this.SendNotification(AvalonConstants.LINE_UP,player);
                    this.SendNotification(AvalonConstants.UPDATE_MIC_COUNT);
                    break;
                case 1:
                    gameRoomScene.DialogManager.HintInfo("本轮已经用完所有排麦次数");
                    break;
            }
            
        }
    }


}
