/*
 * Stands in for the platform utility interface on platforms other than Android and iOS, so the
 * game can run in the editor or on desktop. Its actions only write a Debug.Log line, and its
 * queries return fixed values instead of calling any native code.
 */
using com.avalon.signWithApple;
using com.game.core;
using UnityEngine;

namespace com.avalon.platform.utils
{
    public class PCPlatFormCallUtils : IPlatFormUtils
    {
        public void Play(string streamId)
        {
            Debug.Log("call play:" + streamId);
        }

        public void StopPlay(string streamId)
        {
            Debug.Log("call stopPlay:" + streamId);
        }

        public void StopAllPlay()
        {
            Debug.Log("call stopAllPlay");
        }

        public void TakePhoto()
        {
            Debug.Log("call TakePhoto");
        }

        /// <summary>
        /// A fixed reading, so battery displays have a value; it never changes.
        /// </summary>
        public float Battery()
        {
            return 70f;
        }

        public void Mute(bool value)
        {
            Debug.Log("call mute");
        }

        public void CallJingFeiSha()
        {
            Debug.Log("pc CallJingFeiSha");
        }

        public void Publish(string streamId)
        {
            Debug.Log("call publish:" + streamId);
        }

        public void StopPublish()
        {
            Debug.Log("call stopPublish");
        }

        /// <summary>
        /// SetVolume and SetMic exist here but not in the iOS class; like the other actions they
        /// only log a fixed message.
        /// </summary>
        public void SetVolume(float value)
        {
            Debug.Log("call set volume");
        }

        public void SetMic(float value)
        {
            Debug.Log("call set mic");
        }

        public void Vibrate()
        {
            Debug.Log("call vibrate");
        }

        public void AuthorizeWx()
        {
            Debug.Log("call authorizeWx");
        }

        public void AuthorizeQQ()
        {
            Debug.Log("call AuthorizeQQ");
        }

        /// <summary>
        /// Returning false makes both availability checks report the feature as absent when not on
        /// a device.
        /// </summary>
        public bool CheckQQ()
        {
            return false;
        }

        public bool CheckWX()
        {
            return false;
        }

        /// <summary>
        /// The message joins the three arguments with colons; for example, title "A", des "B" and
        /// url "C" log "call SharedToWx:A:B:C".
        /// </summary>
        public void SharedToWx( string title, string des, string webpageUrl)
        {
            Debug.Log("call SharedToWx:" + title + ":" + des + ":" + webpageUrl);
        }

        public void SharedToQQ( string title, string des, string webpageUrl)
        {
            Debug.Log("call SharedToQQ:" + title + ":" + des + ":" + webpageUrl);
        }

        public void Pay(string data)
        {
            Debug.Log("call pay:" + data);
        }

        /// <summary>
        /// Joining always reports failure here, since there is no native call behind it.
        /// </summary>
        public bool JoinQQGroup(string uni)
        {
            return false;
        }

        public void SetUID(int id)
        {
            Debug.Log("call SetUID:" + id);
        }

        public void RemoveTransaction(string TransactionId)
        {
            Debug.Log("call RemoveTransaction:"+ TransactionId);
        }
    }
}
