/*
 * Applies the end of a game. The room's timers take the server's time, the result is stored as
 * gameOver, and each entry in the roles array sets the role of the player at its seat. Every
 * present player moves to WAIT_SELECT_PEPARE, and the local account's IsAction is cleared. The
 * result then picks a system message and the next room state: assassination, blue or red wins lead
 * to MVP, while a tie returns the room to IDLE.
 */
using LitJson;
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using PureMVC.Interfaces;
using com.game.core;

namespace com.avalon.commander
{
    public class GameoverCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket pack = notification.Body as JsonPacket;
            int result = pack.GetInt("result");
            JsonData roles = pack.GetData("roles");
            int time = pack.GetInt("time");

            Room room = App.getRoom(m_AppId);
            room.EventTime = time;
            room.TotalTime = time;
            // The integer result is cast straight to GameResult, so a value matching none of the
            // handled cases reaches the default branch and sends no GAME_OVER.
            room.gameOver = (GameResult)result;

            Account account = App.getAccount(m_AppId);

            foreach (JsonData item in roles)
            {
                Player player = room.findPlayerFromPresentByIndex((int)item["index"]);
                player.Role = (Role)(int)item["role"];
            }

            foreach (Player item in room.getPresents())
            {
                item.SetState(PlayerState.WAIT_SELECT_PEPARE);
                // IsAction is cleared only when a present player's id equals the account id, so an
                // account that is not seated keeps its flag.
                if (item.Id == account.Id)
                {
                    account.IsAction = false;
                }
            }

            switch (room.gameOver)
            {
                case GameResult.ASSASSINATE:
                    room.addMsg(Player.newInstanc((int)Role.AUDIENCE), MSGType.SYSTEM, "mes1012", "刺客刺杀成功，红方获胜，开始MVP投票");
                    room.SetState(RoomState.MVP);
                    SendNotification(AvalonConstants.GAME_OVER);
                    break;
                case GameResult.BLUE:
                    room.addMsg(Player.newInstanc((int)Role.AUDIENCE), MSGType.SYSTEM, "mes1012", "蓝方获胜，开始MVP投票");
                    room.SetState(RoomState.MVP);
                    SendNotification(AvalonConstants.GAME_OVER);
                    break;
                case GameResult.RED:
                    room.addMsg(Player.newInstanc((int)Role.AUDIENCE), MSGType.SYSTEM, "mes1012", "红方获胜，开始MVP投票");
                    room.SetState(RoomState.MVP);
                    SendNotification(AvalonConstants.GAME_OVER);
                    break;
                case GameResult.TIE:
                    room.addMsg(Player.newInstanc((int)Role.AUDIENCE), MSGType.SYSTEM, "mes1012", "本局游戏流局");
                    room.SetState(RoomState.IDLE);
                    SendNotification(AvalonConstants.GAME_OVER);
                    break;
                default:
                    break;
            }
        }
    }
}
