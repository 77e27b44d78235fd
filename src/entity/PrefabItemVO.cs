/*
 * Base for downloadable items with a texture, a FileName and a target version. Subclasses override
 * the four path and URL methods, whose defaults return empty strings. The status and version
 * checks read SqliteHelp records keyed by the lowercased FileName.
 */
using com.avalon.platform.utils;
using com.avalon.constant;
using UnityEngine;

namespace com.avalon.entity
{
    public abstract class PrefabItemVO
    {
        public int Id { get; set; }
        private Texture2D _texture;

        public Texture2D Txture
        {
            get { return _texture; }
            set { _texture = value; }
        }

        public virtual string DownloadingURL()
        {
            return "";
        }
       public virtual string ImagePersistentDataPath() {
            return "";
        }
        public string FileName
        {
            get;
            set;
        }
        public virtual string AssetBundleUrl()
        {
            return "";
        }

        public virtual string AssetBundlePath()
        {
            return "";
        }

        public bool IsLoaded { get; set; }

        /// <summary>
        /// A value of -1 means no target version was given, so VersionIsValid passes for any stored
        /// version of -1 or more.
        /// </summary>
        private int _targetVersionNum = -1;

        public int TargetVersionNum
        {
            get { return _targetVersionNum; }
            set { _targetVersionNum = value; }
        }

        private FileLoadingStatus ReturnLoadingStatus(int value)
        {
            // Maps a stored integer to a status: 0 is corrupt, 1 is complete, and any other value
            // is processing.
            switch (value)
            {
                case 0: return FileLoadingStatus.corrupt;
                case 1: return FileLoadingStatus.complete;
                default: return FileLoadingStatus.processing;
            }
        }

        public bool StatusIsValid() {
            return LoadingStatus() == FileLoadingStatus.complete;
        }

        public bool VersionIsValid()
        {
            // E.g. a target of 3 against a stored 2 fails, while a stored 3 or 4 passes.
            return TargetVersionNum <= CurrentVersionNum();
        }

        public int CurrentVersionNum()
        {
            return SqliteHelp.readVersion(FileName.ToLower());
        }

        public FileLoadingStatus LoadingStatus()
        {
            return (FileLoadingStatus)SqliteHelp.readStatus(FileName.ToLower());
        }
    }
}
