using UnityEngine;

namespace com.game.utils
{
    /// <summary>
    /// Holds the MonoBehaviour that runs coroutines for code that is not itself a MonoBehaviour.
    /// </summary>
    public class GlobalCtrl
    {
        private static GlobalCtrl instance = new GlobalCtrl();

        private MonoBehaviour mono;

        public static GlobalCtrl Instance()
        {
            return instance;
        }

        public void RegisterGlobalCtrl(MonoBehaviour mono)
        {
            this.mono = mono;
        }

        public MonoBehaviour getGlobalCtrl()
        {
            return mono;
        }
    }
}
