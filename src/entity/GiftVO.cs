/*
 * Builds gift paths and URLs for a PrefabItemVO from its FileName. The constructor fixes two local
 * roots under Config.persistentDataPath, one for asset bundles and one for images. The overrides
 * join those roots, or remote bases from Config, with the file name, choosing a separator or
 * platform folder from Application.platform.
 */
using com.avalon.constant;
using UnityEngine;

namespace com.avalon.entity
{
    public class GiftVO : PrefabItemVO
    {
        private string _localGiftAssetBundleRoot;
        private string _localGiftImage;
        public int Prize { get; set; }
        public int Cost { get; set; }
        public int Charm { get; set; }
        public bool Validate { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public GiftVO()
        {
            _localGiftAssetBundleRoot = Config.persistentDataPath + "/AssetBundle/Gift/";
           _localGiftImage = Config.persistentDataPath + "/Image/Gift/";
        }

        public override string DownloadingURL()
        {
            // A .png extension is appended here, so FileName holds the bare name.
            return Config.GiftUrl + FileName + ".png";
        }

        public override string ImagePersistentDataPath()
        {
           return Application.platform == RuntimePlatform.WindowsPlayer ?
                _localGiftImage + "\\" + FileName + ".png" :
                _localGiftImage + "/" + FileName + ".png";
        }

        /// <summary>
        /// On every platform the result is the bundle root plus the lowercased name, e.g. Rose
        /// gives the root followed by rose.
        /// </summary>
        public override string AssetBundlePath()
        {
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
            {
                return _localGiftAssetBundleRoot + FileName.ToLower();
            }
            else
            {
                return _localGiftAssetBundleRoot + FileName.ToLower();
            }

        }

        public override string AssetBundleUrl()
        {
            // Windows editor and player use the pc folder, Android the android folder, and iPhone
            // player and macOS editor the ios folder; any other platform, such as the macOS
            // player, returns an empty string.
            string abfileurl = "";
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)//pc端
            {
                abfileurl = Config.AssetBundleGiftUrlRoot + "pc" + "/" + FileName.ToLower();
            }
            else if (Application.platform == RuntimePlatform.Android)//android端
            {
                abfileurl = Config.AssetBundleGiftUrlRoot + "android" + "/" + FileName.ToLower();
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
            {
                abfileurl = Config.AssetBundleGiftUrlRoot + "ios" + "/" + FileName.ToLower();
            }
            return abfileurl;
        }
    }
}
