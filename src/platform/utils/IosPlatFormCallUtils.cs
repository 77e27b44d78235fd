/*
 * Implements the platform utility interface for iOS by forwarding each call to a native function
 * linked into the app. The extern declarations bind by entry-point name, and the instance methods
 * are thin wrappers over them. Only Pay and JoinQQGroup do extra work: Pay first hands the native
 * side the current account id, and JoinQQGroup supplies a key from configuration. Results such as
 * the battery level and the availability checks are returned straight from native code.
 */
using com.avalon.entity;
using com.avalon.signWithApple;
using System.Runtime.InteropServices;
using UnityEngine;

namespace com.avalon.platform.utils
{
    public class IosPlatFormCallUtils : IPlatFormUtils
    {
        private IAppleAuthManager _appleAuthManager;

        /// <summary>
        /// The "__Internal" library name resolves these functions from code statically linked into
        /// the iOS build, so each EntryPoint must match an exported native symbol exactly or the
        /// call fails at runtime.
        /// </summary>
        [DllImport("__Internal", EntryPoint = "CallRemoveTransaction")]
        public static extern void CallRemoveTransaction(string TransactionId);

        [DllImport("__Internal", EntryPoint = "CallSetUID")]
        public static extern void CallSetUID(int id);


        [DllImport("__Internal", EntryPoint = "JingFeiSha")]
        public static extern void JingFeiSha();

        [DllImport("__Internal", EntryPoint = "CallTakePhoto")]
        public static extern void CallTakePhoto();

        [DllImport("__Internal", EntryPoint = "CallPlay")]
        public static extern void CallPlay(string streamId);

        [DllImport("__Internal", EntryPoint = "CallStopPlay")]
        public static extern void CallStopPlay(string streamId);

        [DllImport("__Internal", EntryPoint = "CallStopAllPlay")]
        public static extern void CallStopAllPlay();

        [DllImport("__Internal", EntryPoint = "CallPublish")]
        public static extern void CallPublish(string streamId);

        [DllImport("__Internal", EntryPoint = "CallStopPublish")]
        public static extern void CallStopPublish();

        [DllImport("__Internal", EntryPoint = "CallVibrate")]
        public static extern void CallVibrate();

        [DllImport("__Internal", EntryPoint = "CallAuthorizeWx")]
        public static extern void CallAuthorizeWx();

        [DllImport("__Internal", EntryPoint = "CallAuthorizeQQ")]
        public static extern void CallAuthorizeQQ();

        /// <summary>
        /// Bool and float results are returned as the native functions give them; the managed side
        /// does no conversion or range checking.
        /// </summary>
        [DllImport("__Internal", EntryPoint = "CallCheckWx")]
        public static extern bool CallCheckWx();

        [DllImport("__Internal", EntryPoint = "CallCheckQQ")]
        public static extern bool CallCheckQQ();


        [DllImport("__Internal", EntryPoint = "CallBattery")]
        public static extern float CallBattery();

        /// <summary>
        /// Takes the whole purchase request as one string, passed through unchanged from Pay.
        /// </summary>
        [DllImport("__Internal", EntryPoint = "CallPay")]
        public static extern bool CallPay(string products);

        [DllImport("__Internal", EntryPoint = "CallMute")]
        public static extern void CallMute(bool value);


        [DllImport("__Internal", EntryPoint = "CallSharedToSession")]
        public static extern void CallSharedToSession(string title, string des, string webpageUrl);

        [DllImport("__Internal", EntryPoint = "CallSharedToQQ")]
        public static extern void CallSharedToQQ(string title, string des, string webpageUrl);

        [DllImport("__Internal", EntryPoint = "CallJoinQQGroup")]
        public static extern bool CallJoinQQGroup(string uni, string key);

        public void CallJingFeiSha()
        {
            JingFeiSha();
        }

        public void Pay(string data)
        {
            // Sets the native user id from the account looked up by App.APP_ID before starting the
            // purchase, so on every Pay the native side receives the id first and the purchase
            // data second.
            CallSetUID(App.getAccount(App.APP_ID).Id);
            CallPay(data);
        }

        public float Battery()
        {
            return CallBattery();
        }

        public void TakePhoto()
        {
            CallTakePhoto();
        }

        public bool CheckWX()
        {
            return CallCheckWx();
        }

        public bool CheckQQ()
        {
            return CallCheckQQ();
        }

        public void Play(string streamId)
        {
            CallPlay(streamId);
        }

        public void StopPlay(string streamId)
        {
            CallStopPlay(streamId);
        }

        public void StopAllPlay()
        {
            CallStopAllPlay();
        }

        public void Publish(string streamId)
        {
            CallPublish(streamId);
        }

        public void StopPublish()
        {
            CallStopPublish();
        }

        public void Vibrate()
        {
            CallVibrate();
        }

        public void Mute(bool value)
        {
            CallMute(value);
        }

        public void AuthorizeWx()
        {
            CallAuthorizeWx();
        }

        public void AuthorizeQQ()
        {
            CallAuthorizeQQ();
        }

        public void SharedToWx(string title, string des, string webpageUrl)
        {
            CallSharedToSession(title, des, webpageUrl);
        }

        public void SharedToQQ(string title, string des, string webpageUrl)
        {
            CallSharedToQQ(title, des, webpageUrl);
        }

        /// <summary>
        /// Only the group identifier comes from the caller; the second argument is always the iOS
        /// key from Config.
        /// </summary>
        public bool JoinQQGroup(string uni)
        {
            return CallJoinQQGroup(uni, constant.Config.QQGroupIosKey);
        }

        /// <summary>
        /// Pay already calls the same native function itself, so this is the route for setting the
        /// id outside a purchase.
        /// </summary>
        public void SetUID(int id)
        {
            CallSetUID(id);
        }

        /// <summary>
        /// Passes the transaction id to native code; nothing is returned, so the managed side
        /// cannot tell what the native call did with it.
        /// </summary>
        public void RemoveTransaction(string TransactionId)
        {
            CallRemoveTransaction(TransactionId);
        }
    }
}
