/*
 * Makes sure a skin bundle file is present on disk, then calls one callback. If the stored version
 * or status is not valid, or the file is missing, the bundle is downloaded through a coroutine. A
 * successful download is written to disk and recorded in SqliteHelp with complete status before
 * the callback runs. A cached file calls back at once, while a failed download only logs and never
 * calls back.
 */
using System.IO;
using com.avalon.constant;
using com.avalon.entity;
using com.game.utils;
using UnityEngine;

namespace com.avalon.platform.utils
{
    public class SkinAssetBundleLoader
    {
        private int PrefabIndex = 0;
        private OnLoadedCallback _onLoadedCallback;

        public SkinAssetBundleLoader(OnLoadedCallback onLoadedCallback)
        {
            this._onLoadedCallback = onLoadedCallback;
        }

        private System.Collections.IEnumerator AsyHttpDownload(PrefabItemVO mi, string saveDir, string url)
        {
            // The old file is deleted before the request, so a failed download leaves no file at
            // that path.
            if (File.Exists(saveDir))
            {
                File.Delete(saveDir);
            }

            WWW w = new WWW(url);

            // Yields once per frame until the request finishes, logging progress as a whole
            // percent.
            while (!w.isDone)
            {
            	UnityEngine.Debug.Log (string.Format("{0}加载{1}%",mi.FileName,(int)(w.progress * 100)));
				yield return 1;
            }
            if (w.error == null)
            {
            	FileManagerUtils.GetInstance().CreateDir(saveDir);
				// FileMode.Create truncates any existing file before the bytes are written.
				FileStream fs = new FileStream (saveDir, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
				fs.Write (w.bytes, 0, w.bytes.Length);
				fs.Close ();
				DownloadedCallback (mi, true);
			} else {
				DownloadedCallback (mi, false);
			}
		}


		private void DownloadedCallback (PrefabItemVO mi, bool isSuccess)
		{
			if (isSuccess) {
				// The key is the lower-cased FileName. update only changes an existing assetbundle
				// row, so if no row exists, nothing is recorded.
				SqliteHelp.update (mi.FileName.ToLower(), (int)FileLoadingStatus.complete, mi.TargetVersionNum);
				_onLoadedCallback.Invoke ();
			} else {
				UnityEngine.Debug.Log ("Failed to load AssetBundle: " + mi.FileName);
			}
		}

		public void LoadAssetBundle (PrefabItemVO mi){
			if (!mi.VersionIsValid () || !mi.StatusIsValid ()) {
				UnityEngine.Debug.Log ("need to update cache");
				GlobalCtrl.Instance ().getGlobalCtrl ().StartCoroutine (AsyHttpDownload (mi,mi.AssetBundlePath(), mi.AssetBundleUrl ()));
			} else {
				if (File.Exists (mi.AssetBundlePath ())) {					
					UnityEngine.Debug.Log ("no need to update cache");
					// IsLoaded is set only on this cached path.
					mi.IsLoaded = true;
					_onLoadedCallback.Invoke ();
				} else {
					UnityEngine.Debug.Log ("need to update");
					GlobalCtrl.Instance ().getGlobalCtrl ().StartCoroutine (AsyHttpDownload (mi,mi.AssetBundlePath(), mi.AssetBundleUrl ()));
				}
			}
		}
    }
}
