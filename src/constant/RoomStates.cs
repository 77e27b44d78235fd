namespace com.avalon.constant
{
    /// <summary>
    /// Room-state ids of the lobby's room list (RoomItemComponent); the values are the server's ids
    /// of com.avalon.state.AbsRoomState, one label each.
    /// </summary>
    public enum RoomStates
    {
        WAITING = 0, // AbsRoomState.IDLE
        COUNTING = 1, // AbsRoomState.PREPARE
        FIND_ROLE = 2, // AbsRoomState.FAIRY_CHECK
        ON_MEETING = 3, // AbsRoomState.SPEAKING_IN_TURN
        VOTING = 4, // AbsRoomState.VOTE
        SELECTING = 5, // AbsRoomState.SELECT_TEAM
        MVP_VOTING = 6, // AbsRoomState.MVP_VOTE
        EXPEDTIONING = 7, // AbsRoomState.EXPEDITION
        ASSASINING = 8 // AbsRoomState.ASSASSINATE
    }
}
