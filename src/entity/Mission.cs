/*
 * Tracks one mission as a list of Team attempts. The required member count is looked up once from
 * Config.MemberCount, first by player count and then by times, so both must be valid indexes into
 * that table. Each newTeam call appends a team numbered one past the existing count, and
 * getCurrentTeam returns the latest one.
 */
using System.Collections.Generic;
using com.avalon.constant;

namespace com.avalon.entity
{
    public class Mission
    {
        public  List<Team> Teams;

        private int _playerCount;
        private int memberCount;
        private int _times;
        private int _damage;
        private int _protect;

        public Mission(int playerCount,int times )
        {
            Teams = new List<Team>();
            this._playerCount = playerCount;
            this._times = times;
            memberCount = Config.MemberCount[_playerCount][_times];
        }

        public int MemberCount
        {
            get { return memberCount; }
        }

        public int Damage
        {
            get { return _damage; }
            set { _damage = value; }
        }

        public int Protect
        {
            get { return _protect; }
            set { _protect = value; }
        }

        /**
     * 任務結果
     */
        public GameResult Result
        {
            get;
            set;
        }

        public Team newTeam()
        {
            Team team = new Team(_playerCount,_times);
            team.setRound(Teams.Count+1);
            Teams.Add(team);
            return team;
        }

        public int Times
        {
            get { return _times; }
        }

        public Team getCurrentTeam()
        {
            // Throws ArgumentOutOfRangeException if no team has been created yet.
            return Teams[Teams.Count - 1];
        }
    }
}
