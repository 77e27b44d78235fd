using com.avalon.state;

namespace com.avalon.constant
{
    /// <summary>
    /// The account's player-state ids as InputMediator and MVPVoteItemExt test them; the values
    /// are the server's ids of com.avalon.state.AbsPlayerState.
    /// </summary>
    public static class AccountState
    {
        public const int NORMAL = AbsPlayerState.IDLE; // not speaking; PlayerSpeakOverInIdleCommander sets 0 and the idle-speak button tests NORMAL
        public const int SITDOWN = AbsPlayerState.IN_GAME; // in game and not queued for the mic (PlayerState.DECIDE, and 7 from PlayerLineDownCommander), where the mic-queue click lines up
        public const int SPEAKING = AbsPlayerState.LINE_UP; // queued for the mic (PlayerState.MIC_WAIT from PlayerLineUpCommander), where the mic-queue click lines down
        public const int IN_GAME = AbsPlayerState.IN_GAME;
        public const int ON_GO = AbsPlayerState.EXPEDITION; // a team member on the expedition (PlayerState.PROVIDING from StartExpedtionCommander)
    }
}
