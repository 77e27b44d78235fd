/*
 * Data shapes for an end-of-game score board: the overall result, a check map from int to int, and
 * per mission the expedition choice of each player plus each proposed team with its leader,
 * members and per-player votes. Collections are created with the object and exposed through
 * getters only, so callers fill them in place.
 */
using System.Collections.Generic;

namespace com.avalon.entity
{
    public class ScoreBoard
    {
        public GameResultVO GameResult { get; } = new GameResultVO();
        public List<ScoreBoardMission> Missions { get; } = new List<ScoreBoardMission>();
        public Dictionary<int, int> CheckList { get; } = new Dictionary<int, int>();
    }

    public class ScoreBoardMission
    {
        public Dictionary<PlayerItem, bool> Expedition { get; } = new Dictionary<PlayerItem, bool>();
        public List<ScoreBoardTeam> Teams { get; } = new List<ScoreBoardTeam>();
        public int result;
        public int round;
    }

    public class ScoreBoardTeam
    {
        public List<PlayerItem> members { get; } = new List<PlayerItem>();
        public PlayerItem Leader { get; set; }
        public int Index { get; set; }

        public Dictionary<PlayerItem, bool> vote { get; } = new Dictionary<PlayerItem, bool>();

        public int Result { get; set; }

    }
}
