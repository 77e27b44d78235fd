/*
 * Extends Player with the signed-in user's session data, ranks and mute flag, and drives audio
 * streams through the platform call singleton. Stream ids combine the current room's id with a
 * player id, so playing another player's stream and publishing one's own use the same naming.
 */
using com.avalon.platform.utils;

namespace com.avalon.entity
{
    public class Account : Player
    {
        public bool FirstLogin
        {
            get;
            set;
        } = true;

        public string accessToken { get; set; }
        public int unReadMsgCount { get; set; }//未读消息数量

        public int CostRank { get; set; }
        public int ScoreRank { get; set; }
        public int CharmRank { get; set; }
        public bool IsMute { get; set; }

        public void startPlay(int playerId)
        {
            // The stream id pairs this room's id with the target player's id, so stopPlay must be
            // given the same playerId to find the stream.
            var streamId= StreamUtils.GetStreamId(App.getRoom(App.APP_ID).Id.ToString(),playerId.ToString());
            PlatFormCallUtils.getInstance().Play(streamId);
        }

        public void stopAllPlay()
        {
            PlatFormCallUtils.getInstance().StopAllPlay();
        }

        public void stopPlay(int playerId)
        {
            var streamId= StreamUtils.GetStreamId(App.getRoom(App.APP_ID).Id.ToString(),playerId.ToString());
            PlatFormCallUtils.getInstance().StopPlay(streamId);
        }

        public void startPublish()
        {
            // Publishing uses this account's own Id, so other seats play it by passing this Id to
            // startPlay.
            var streamId= StreamUtils.GetStreamId(App.getRoom(App.APP_ID).Id.ToString(),Id.ToString());
            PlatFormCallUtils.getInstance().Publish(streamId);
        }

        public void Mute(bool isMute)
        {
            PlatFormCallUtils.getInstance().Mute(isMute);
            // The flag is set after the platform call, so IsMute holds the last state that was
            // requested.
            IsMute = isMute;
        }

        public void stopPublish()
        {
            PlatFormCallUtils.getInstance().StopPublish();
            // Stopping publishing also unmutes, so the next publish starts unmuted and IsMute
            // reads false.
            Mute(false);
        }
    }
}
