namespace com.avalon.constant
{
    /// <summary>
    /// The account's player-state ids as RoomIdleState and RoomSpeakingInTurnState switch on them
    /// to choose buttons; the values are the server's ids of com.avalon.state.AbsPlayerState.
    /// </summary>
    public enum RoomStateType
    {
        IDLE = 0,
        PREPARE = 1, // AbsPlayerState.IN_IDLE_SPEAK (also AbsRoomState.PREPARE): speaking in an idle room (PlayerState.SPEAKING from PlayerSpeakInIdleCommander)
        SPEAKING = 1, // AbsPlayerState.IN_IDLE_SPEAK: the speaker in turn (PlayerState.SPEAKING from BeginSpeakCommander)
        SHOOT = 7, // AbsPlayerState.IN_GAME: in game and not queued, who may queue for the mic (PlayerState.DECIDE; PlayerLineDownCommander sets 7)
        LINEUP = 10 // AbsPlayerState.LINE_UP: queued for the mic (PlayerState.MIC_WAIT)
    }
}
