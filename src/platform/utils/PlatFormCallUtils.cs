/*
 * Chooses and caches one platform utility implementation. The first getInstance call checks
 * Application.platform and builds the Android, iOS or fallback PC version, and every later call
 * returns that same object.
 */
using com.avalon.signWithApple;
using UnityEngine;

namespace com.avalon.platform.utils
{
    public class PlatFormCallUtils
    {
        /// <summary>
        /// Null until the first getInstance call and never replaced afterwards.
        /// </summary>
        private static IPlatFormUtils instance;

        public static IPlatFormUtils getInstance()
        {
            if (instance == null)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    instance = new AndroidPlatFormCallUtils();
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    instance = new IosPlatFormCallUtils();
                }
                else
                {
                    instance = new PCPlatFormCallUtils();
                }
            }
            return instance;
        }
    }
}
