using com.avalon.state;

namespace com.avalon.constant
{
    /// <summary>
    /// The account's player-state ids as RoomIdleState and RoomSpeakingInTurnState switch on them
    /// to choose buttons; the values are the server's ids of com.avalon.state.AbsPlayerState.
    /// </summary>
    public enum RoomStateType
    {
        IDLE = AbsPlayerState.IDLE,
        PREPARE = AbsPlayerState.IN_IDLE_SPEAK, // speaking in an idle room (the same id as AbsRoomState.PREPARE; PlayerState.SPEAKING from PlayerSpeakInIdleCommander)
        SPEAKING = AbsPlayerState.IN_IDLE_SPEAK, // the speaker in turn (PlayerState.SPEAKING from BeginSpeakCommander)
        SHOOT = AbsPlayerState.IN_GAME, // in game and not queued, who may queue for the mic (PlayerState.DECIDE; PlayerLineDownCommander sets 7)
        LINEUP = AbsPlayerState.LINE_UP // queued for the mic (PlayerState.MIC_WAIT)
    }
}
