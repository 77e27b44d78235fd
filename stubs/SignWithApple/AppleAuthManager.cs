// Stand-in for the Apple sign-in plug-in (Unity "Sign in with Apple" plug-in, placed by the project under com.avalon.*): the
// manager. There is no Apple ID service here, so it never yields a credential: every sign-in ends in the error
// callback, delivered on the next pump of the scheduler.
using System;
using com.avalon.messageHandler;
using com.avalon.signWithApple.Enums;
using com.avalon.signWithApple.Interfaces;

namespace com.avalon.signWithApple
{
    public interface IAppleAuthManager
    {
        void LoginWithAppleId(LoginOptions options, Action<ICredential> successCallback, Action<IAppleError> errorCallback);

        void QuickLogin(Action<ICredential> successCallback, Action<IAppleError> errorCallback);
    }

    /// <summary>
    /// The Apple ID credential of a successful sign-in.
    /// </summary>
    public interface AppleIDCredential : ICredential
    {
        string IdentityToken { get; }
    }

    public class PayloadDeserializer
    {
    }

    public class AppleAuthManager : IAppleAuthManager
    {
        private readonly OnDemandMessageHandlerScheduler scheduler;

        public AppleAuthManager(PayloadDeserializer payloadDeserializer, OnDemandMessageHandlerScheduler scheduler)
        {
            this.scheduler = scheduler;
        }

        public void LoginWithAppleId(LoginOptions options, Action<ICredential> successCallback, Action<IAppleError> errorCallback)
        {
            scheduler.Schedule(() => errorCallback(new AppleError()));
        }

        public void QuickLogin(Action<ICredential> successCallback, Action<IAppleError> errorCallback)
        {
            scheduler.Schedule(() => errorCallback(new AppleError()));
        }

        private class AppleError : IAppleError
        {
            public override string ToString()
            {
                return "Sign in with Apple is not available";
            }
        }
    }
}
