namespace com.avalon.constant
{
    /// <summary>
    /// Player-state ids as the commands set them (Player.SetState) and test them; the values are
    /// the server's ids of com.avalon.state.AbsPlayerState.
    /// </summary>
    public static class PlayerState
    {
        public const int IDLE = 0;
        public const int SPEAKING = 1; // AbsPlayerState.IN_IDLE_SPEAK: PlayerSpeakInIdleCommander sets it and RoomIdleState shows it as RoomStateType.PREPARE (1); BeginSpeakCommander sets it for in-game speech too
        public const int CHECK = 2; // AbsPlayerState.FAIRY_CHECK: the fairy (FairyCheckStartCommander), who may check a seat in room state 2 (SeatMediator)
        public const int VOTE = 5;
        public const int WAIT_SELECT_TEAM = 6; // AbsPlayerState.WAITING_GAME: everyone seated once the game is prepared (GamePrepareCommander)
        public const int DECIDE = 7; // AbsPlayerState.IN_GAME: in game and not speaking (StartSpeakingInTurnCommander, StartAssassinateCommander; PlayerLineDownCommander sets 7)
        public const int WAIT_SELECT_PEPARE = 7; // AbsPlayerState.IN_GAME: set at game over (GameoverCommander), where the MVP vote tests AccountState.IN_GAME (MVPVoteItemExt)
        public const int PROVIDING = 8; // AbsPlayerState.EXPEDITION: the team members on the expedition (StartExpedtionCommander)
        public const int PK = 9; // AbsPlayerState.ASSASSINATE: speech during the assassination, which AssassinateCommander stops
        public const int HEARASSASSIN = 9; // AbsPlayerState.ASSASSINATE: the red side talking with the assassin (StartAssassinateCommander)
        public const int HEARPLAYER = 9; // AbsPlayerState.ASSASSINATE: the assassin talking with the red side (StartAssassinateCommander)
        public const int MIC_WAIT = 10; // AbsPlayerState.LINE_UP: queued for the mic (PlayerLineUpCommander)
        public const int WATCHING = 0; // AbsPlayerState.IDLE: the state SeizeSeatCommand leaves the displaced player in, outside a game
        public const int EMPTY = 0; // AbsPlayerState.IDLE: the state KickCommand leaves the kicked player in

        public static class Speak
        {
            public const int ID = SPEAKING; // AbsPlayerState.IN_IDLE_SPEAK: the speaker BeginSpeakCommander sets, whose avatar AvatarMediator shows
        }
    }
}
