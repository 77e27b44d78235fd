/*
 * Builds avatar paths and URLs for a PrefabItemVO and reads local version and load status. Both
 * local roots are fixed in the constructor under Config.persistentDataPath without a trailing
 * slash, so each method inserts its own separator. FileName is used with no extension added.
 */
using com.avalon.constant;
using com.avalon.platform.utils;
using UnityEngine;

namespace com.avalon.entity
{


    public class MallItemVO :PrefabItemVO
    {
        private string _localAvatarAssetBundleRoot;
        private string _localAvatarImage;

        public int ItemId { get; set; }
        public string Name { get; set; }
        public int Validate { get; set; }
        public int Price { get; set; }
        public bool InUse { get; set; }

        public long Date { get; set; }

        //付款的方式
        public int CoinType { get; set; }

        public MallItemVO()
        {
            _localAvatarAssetBundleRoot = Config.persistentDataPath + "/AssetBundle/Avatar";
            _localAvatarImage = Config.persistentDataPath + "/Image/Avatar";
        }

        public override string DownloadingURL()
        {
            // The name is appended unchanged, keeping its case, while the bundle path and URL
            // methods lowercase it.
            return Config.AvatarUrl+ "/"+FileName;
        }

        public override string ImagePersistentDataPath()
        {
            return Application.platform == RuntimePlatform.WindowsPlayer ?
                    _localAvatarImage + "\\" + FileName :
                    _localAvatarImage + "/" + FileName;
        }

        public override string AssetBundlePath()
        {
            return _localAvatarAssetBundleRoot + "/" + FileName.ToLower();
        }

        /// <summary>
        /// Same lookup as the base class, keyed by the lowercased FileName; it runs only when
        /// called through a MallItemVO reference, since the base member is not virtual.
        /// </summary>
        public int CurrentVersionNum()
        {
            return SqliteHelp.readVersion(FileName.ToLower());
        }

        public FileLoadingStatus LoadingStatus()
        {
            return (FileLoadingStatus)SqliteHelp.readStatus(FileName.ToLower());
        }

        public override string AssetBundleUrl() {
            string abfileurl = "";
            // Platform folders: pc for Windows editor and player, android for Android, ios for
            // iPhone player and the macOS editor; other platforms get an empty string.
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)//pc端
            {
                abfileurl = Config.AssetBundleAvatarUrlRoot + "pc" + "/" + FileName.ToLower() ;
            }
            else if (Application.platform == RuntimePlatform.Android)//android端
            {
                abfileurl = Config.AssetBundleAvatarUrlRoot + "android" + "/" + FileName.ToLower() ;
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
            {
                abfileurl = Config.AssetBundleAvatarUrlRoot + "ios" + "/" + FileName.ToLower() ;
            }
            return abfileurl;
        }
    }

      
}
