/*
 * Starts the team-building turn. The room moves to TEAM and a new team is opened on the current
 * mission with the server's leader seat. All seated players are set to DECIDE, and a system
 * message names the leader as seat+1 before START_SPEAKING_IN_TURN carries the leader player.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    //开始轮流发言
    public class StartSpeakingInTurnCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;

            int leader = dp.GetInt("leader");
            Room room = App.getRoom(m_AppId);
            room.SetState(RoomState.TEAM);
            room.getCurrentMission().newTeam().Leader = leader;
            foreach (Player player in room.getPresents())
            {
                player.SetState(PlayerState.DECIDE);
            }
            
            Player leaderPlayer = room.findPlayerFromPresentByIndex(leader);
            room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID),MSGType.SYSTEM, "mes1004",(leaderPlayer.Index+1).ToString());
            this.SendNotification(AvalonConstants.START_SPEAKING_IN_TURN,leaderPlayer);
        }
    }


}
