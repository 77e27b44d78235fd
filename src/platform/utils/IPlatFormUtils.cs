namespace com.avalon.platform.utils
{
    /// <summary>
    /// The native bridge of one platform, as PlatFormCallUtils.getInstance() hands it out:
    /// AndroidPlatFormCallUtils, IosPlatFormCallUtils or PCPlatFormCallUtils.
    /// </summary>
    public interface IPlatFormUtils
    {
        void Play(string streamId);

        void StopPlay(string streamId);

        void StopAllPlay();

        void Publish(string streamId);

        void StopPublish();

        void Mute(bool value);

        void Vibrate();

        void TakePhoto();

        void CallJingFeiSha();

        void AuthorizeWx();

        void AuthorizeQQ();

        bool CheckQQ();

        bool CheckWX();

        void SharedToWx(string title, string des, string webpageUrl);

        void SharedToQQ(string title, string des, string webpageUrl);

        void Pay(string data);

        void RemoveTransaction(string TransactionId);
    }
}
