namespace com.avalon.constant
{
    /// <summary>
    /// Room-state ids as the commands set them (Room.SetState) and the views test them; the values
    /// are the server's ids of com.avalon.state.AbsRoomState.
    /// </summary>
    public static class RoomState
    {
        public const int IDLE = 0;
        public const int PREPARE = 1;
        public const int FAIRY = 2; // AbsRoomState.FAIRY_CHECK (FairyCheckStartCommander)
        public const int TEAM = 3; // AbsRoomState.SPEAKING_IN_TURN (StartSpeakingInTurnCommander)
        public const int VOTE = 4;
        public const int SELECT_TEAM = 5;
        public const int MVP = 6; // AbsRoomState.MVP_VOTE (GameoverCommander)
        public const int EXPEDITION = 7;
        public const int PROVIDING = 7; // AbsRoomState.EXPEDITION (StartExpedtionCommander)
        public const int ASSASSIN_VOTE = 8; // AbsRoomState.ASSASSINATE (StartAssassinateCommander)

        public static class ID
        {
            public const int READY = 0; // AbsRoomState.IDLE: between games, where players get ready; RecordDialogMediator closes then
            public const int PLAYING = 3; // AbsRoomState.SPEAKING_IN_TURN: the phase in which SPEAK_IN_GAME comes, whose speaker AvatarMediator shows
        }
    }
}
