namespace com.avalon.constant
{
    /// <summary>
    /// Result of a mission or of a game as the server sends it: 1 red, 2 blue, 3 Merlin
    /// assassinated (GameResultListItem, ScoreBoardMissionMediator).
    /// </summary>
    public enum GameResult
    {
        PENDING = 0, // a mission without a result yet (Room.newMission)
        RED = 1,
        BLUE = 2,
        ASSASSINATE = 3,
        TIE = 4 // a game that ends without a winner
    }
}
