using com.avalon.state;

namespace com.avalon.constant
{
    /// <summary>
    /// Room-state ids as the commands set them (Room.SetState) and the views test them; the values
    /// are the server's ids of com.avalon.state.AbsRoomState.
    /// </summary>
    public static class RoomState
    {
        public const int IDLE = AbsRoomState.IDLE;
        public const int PREPARE = AbsRoomState.PREPARE;
        public const int FAIRY = AbsRoomState.FAIRY_CHECK; // set by FairyCheckStartCommander
        public const int TEAM = AbsRoomState.SPEAKING_IN_TURN; // set by StartSpeakingInTurnCommander
        public const int VOTE = AbsRoomState.VOTE;
        public const int SELECT_TEAM = AbsRoomState.SELECT_TEAM;
        public const int MVP = AbsRoomState.MVP_VOTE; // set by GameoverCommander
        public const int EXPEDITION = AbsRoomState.EXPEDITION;
        public const int PROVIDING = AbsRoomState.EXPEDITION; // set by StartExpedtionCommander
        public const int ASSASSIN_VOTE = AbsRoomState.ASSASSINATE; // set by StartAssassinateCommander

        public static class ID
        {
            public const int READY = AbsRoomState.IDLE; // between games, where players get ready; RecordDialogMediator closes then
            public const int PLAYING = AbsRoomState.SPEAKING_IN_TURN; // the phase in which SPEAK_IN_GAME comes, whose speaker AvatarMediator shows
        }
    }
}
