using com.avalon.state;

namespace com.avalon.constant
{
    /// <summary>
    /// Player-state ids as the commands set them (Player.SetState) and test them; the values are
    /// the server's ids of com.avalon.state.AbsPlayerState.
    /// </summary>
    public static class PlayerState
    {
        public const int IDLE = AbsPlayerState.IDLE;
        public const int SPEAKING = AbsPlayerState.IN_IDLE_SPEAK; // PlayerSpeakInIdleCommander sets it and RoomIdleState shows it as RoomStateType.PREPARE (1); BeginSpeakCommander sets it for in-game speech too
        public const int CHECK = AbsPlayerState.FAIRY_CHECK; // the fairy (FairyCheckStartCommander), who may check a seat in room state 2 (SeatMediator)
        public const int VOTE = AbsPlayerState.VOTE;
        public const int WAIT_SELECT_TEAM = AbsPlayerState.WAITING_GAME; // everyone seated once the game is prepared (GamePrepareCommander)
        public const int DECIDE = AbsPlayerState.IN_GAME; // in game and not speaking (StartSpeakingInTurnCommander, StartAssassinateCommander; PlayerLineDownCommander sets 7)
        public const int WAIT_SELECT_PEPARE = AbsPlayerState.IN_GAME; // set at game over (GameoverCommander), where the MVP vote tests AccountState.IN_GAME (MVPVoteItemExt)
        public const int PROVIDING = AbsPlayerState.EXPEDITION; // the team members on the expedition (StartExpedtionCommander)
        public const int PK = AbsPlayerState.ASSASSINATE; // speech during the assassination, which AssassinateCommander stops
        public const int HEARASSASSIN = AbsPlayerState.ASSASSINATE; // the red side talking with the assassin (StartAssassinateCommander)
        public const int HEARPLAYER = AbsPlayerState.ASSASSINATE; // the assassin talking with the red side (StartAssassinateCommander)
        public const int MIC_WAIT = AbsPlayerState.LINE_UP; // queued for the mic (PlayerLineUpCommander)
        public const int WATCHING = AbsPlayerState.IDLE; // the state SeizeSeatCommand leaves the displaced player in, outside a game
        public const int EMPTY = AbsPlayerState.IDLE; // the state KickCommand leaves the kicked player in

        public static class Speak
        {
            public const int ID = SPEAKING; // the speaker BeginSpeakCommander sets, whose avatar AvatarMediator shows
        }
    }
}
