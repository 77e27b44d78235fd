/*
 * Applies the server's reply to a seat seizure. On code 0 it logs that the seated player at the
 * given index was displaced by the taker and stops any voice publishing or playback for that
 * player. It then switches the player to watching, notifies views with the old seat index and
 * moves the player from the present list to the viewers. Codes 1 to 3 show hints instead. Every
 * path that finishes without throwing ends with UPDATE_VIEWER_COUNT, and exceptions are logged and
 * their stack traces reported through AvalonProxy.
 */
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using com.avalon.proxy;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.core;
using UnityEngine;

namespace com.avalon.command
{
    public class SeizeSeatCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket pack = notification.Body as JsonPacket;
                switch (pack.GetLong(Constants.CODE))
                {
                    case 0:
                        byte index = (byte)pack.GetInt("index");
                        int takerId = pack.GetInt("taker");

                        Room room = App.getRoom(m_AppId);

                        Player player = room.findPlayerFromPresentByIndex(index);
                        Player taker = room.findPlayer(takerId);

                        room.addMsg(Player.newInstanc((int)Role.AUDIENCE), MSGType.SYSTEM, "mes1030", player.Nickname, taker.Nickname);

                        Account account = App.getAccount(m_AppId);

                        // When the displaced player is the local account, publishing stops if the
                        // account was speaking and the user gets a hint naming the taker.
                        // Otherwise only playback of that player's stream is stopped.
                        if (player.Id == account.Id)
                        {
                            if (account.GetState().Id() == PlayerState.SPEAKING)
                            {
                                account.stopPublish();
                            }
                            SendNotification(AvalonConstants.HINT_INFO, string.Format("你被{0}抱上树", taker.Nickname));
                        }
                        else
                        {
                            if (player.GetState().Id() == PlayerState.SPEAKING)
                            {
                                account.stopPlay(player.Id);
                            }
                        }

                        // Only the displaced player becomes a watcher.
                        player.SetState(PlayerState.WATCHING);

                        GameEvent evt = new GameEvent(pack.GetInt(Constants.CODE));
                        // The old index is captured here because player.Index is overwritten with
                        // -1 right after.
                        evt.putData("player", (int)player.Index);
                        evt.putData("taker", taker);

                        // Index is set to -1 before the player leaves the present list and joins
                        // the viewers.
                        player.Index = -1;

                        SendNotification(AvalonConstants.ON_SEIZE_SEAT, evt);

                        room.removePresent(player);

                        room.addViewer(player);
                        break;
                    case 1:
                        SendNotification(AvalonConstants.HINT_INFO, "权限不足");
                        break;
                    case 2:
                        SendNotification(AvalonConstants.HINT_INFO, "不能对游戏中的玩家夺座");
                        break;
                    case 3:
                        SendNotification(AvalonConstants.HINT_INFO, "权限不足");
                        break;
                }
                SendNotification(AvalonConstants.UPDATE_VIEWER_COUNT);

            }
            catch (System.Exception exception)
            {
                string stackTrace = exception.StackTrace;
                Debug.Log(stackTrace);
                Account account = App.getAccount(m_AppId);
                (this.Facade.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy).sendError(account.Id, stackTrace);
            }
        }
    }
}
