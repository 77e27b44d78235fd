/*
 * Carries out the platform calls on Android by forwarding them to one Java object. That object is
 * fetched once in the constructor through a static getInstance call. Each call passes a method
 * name and its arguments packed in an object array. The Java side must expose methods with exactly
 * these names and argument types, because a missing or mismatched one only shows up when that call
 * runs.
 */
using UnityEngine;

namespace com.avalon.platform.utils
{
    public class AndroidPlatFormCallUtils : IPlatFormUtils
    {
        AndroidJavaClass jc ;
        AndroidJavaObject jo;

        /// <summary>
        /// The Java object is looked up once here and reused by every forwarding method below.
        /// </summary>
        public AndroidPlatFormCallUtils()
        {
            jc = new AndroidJavaClass("com.solbevo.avalon.UnityCallback");
            jo = jc.CallStatic<AndroidJavaObject>("getInstance");
        }
        public void Play(string streamId)
        {
            jo.Call("play", new object[] { streamId });
        }

        public void TakePhoto()
        {
            jo.Call("TakePhoto");
        }


        public void StopPlay(string streamId)
        {
            jo.Call("stopPlay", new object[] { streamId });
        }

        public void StopAllPlay()
        {
            jo.Call("stopAllPlay");
        }


        public float Battery()
        {
            // Returns whatever float the Java battery method reports, with no conversion on this
            // side.
            return jo.Call<float>("battery");
        }



        public void Publish(string streamId)
        {
            jo.Call("publish", new object[] { streamId });
        }

        public void StopPublish()
        {
            jo.Call("stopPublish");
        }

        public void Vibrate()
        {
            jo.Call("vibrate");
        }

        public void AuthorizeQQ()
        {
            jo.Call("authorizeQQ");
        }

        

        public void AuthorizeWx()
        {
            jo.Call("authorizeWx");
        }

        public void Mute(bool value)
        {
            // The bool is boxed into the argument array and passed as the Java method's single
            // argument.
            jo.Call("mute", new object[] { value });
        }

        public void CallJingFeiSha()
        {
            jo.Call("callJingFeiSha");
        }

        

        /// <summary>
        /// SharedToWx forwards to the Java method sharedToSession, whereas most other methods here
        /// use Java names that match their own.
        /// </summary>
        public void SharedToWx(string title, string des, string webpageUrl)
        {
            jo.Call("sharedToSession", new object[] { title, des,webpageUrl});
        }


        public void SharedToQQ(string title, string des, string webpageUrl)
        {
            jo.Call("shareToQQ", new object[] { title, des, webpageUrl});
        }

        public bool CheckWX()
        {
            // Returns the boolean the Java side reports, so callers can test this before the
            // matching share or authorize call.
            return jo.Call<bool>("checkWx");
        }

        public bool CheckQQ()
        {
            return jo.Call<bool>("checkQQ");
        }

        public void Pay(string data)
        {
            jo.Call("pay", new object[] { data });
        }

        public bool JoinQQGroup(string uni)
        {
            return jo.Call<bool>("joinQQGroup", new object[] {com.avalon.constant.Config.QQGroupAndroidKey});
        }

        public void RemoveTransaction(string TransactionId)
        {
            Debug.Log("call RemoveTransaction:"+TransactionId);
        }
    }
}
