using com.avalon.state;

namespace com.avalon.constant
{
    /// <summary>
    /// Room-state ids of the lobby's room list (RoomItemComponent); the values are the server's ids
    /// of com.avalon.state.AbsRoomState, one label each.
    /// </summary>
    public enum RoomStates
    {
        WAITING = AbsRoomState.IDLE,
        COUNTING = AbsRoomState.PREPARE,
        FIND_ROLE = AbsRoomState.FAIRY_CHECK,
        ON_MEETING = AbsRoomState.SPEAKING_IN_TURN,
        VOTING = AbsRoomState.VOTE,
        SELECTING = AbsRoomState.SELECT_TEAM,
        MVP_VOTING = AbsRoomState.MVP_VOTE,
        EXPEDTIONING = AbsRoomState.EXPEDITION,
        ASSASINING = AbsRoomState.ASSASSINATE
    }
}
