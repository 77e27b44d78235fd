/*
 * Keeps gift asset bundles cached on disk. LoadAssetBundle either marks an item loaded or starts a
 * background download that streams the HTTP body to a file. DownloadedCallback then marks the gift
 * loaded and, on success, stores the target version as complete through SqliteHelp, so a later
 * check can skip the download.
 */
using System;
using UnityEngine;
using System.Net;
using System.IO;
using System.Threading;
using com.avalon.entity;
using com.avalon.constant;


namespace com.avalon.platform.utils
{
    public class GiftAssetBundleLoader
    {
        static int PrefabIndex = 0;

        private static void AsyHttpDownload(int GiftId, string saveDir, string url)
        {
            // Everything in this delegate, DownloadedCallback included, runs on the new background
            // thread rather than Unity's main thread.
            Thread thread = new Thread(delegate(object state)
            {
                int byteLength = 0;
                int downloadedByteLength = 0;

                string[] urlParts = url.Split('/');
                // The file name comes from the last URL segment and only the directory comes from
                // saveDir, so saveDir a/b/gift.ab with a URL ending in /z.ab saves to a/b/z.ab.
                String filePath = Path.GetDirectoryName(saveDir) + "/" + urlParts[urlParts.Length - 1];
                FileManagerUtils.GetInstance().CreateDir(saveDir);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.KeepAlive = true;
                request.SendChunked = false;
                // Timeout is in milliseconds, so the request waits up to ten seconds for a
                // response.
                request.Timeout = 10000;
                try
                {
                    WebResponse response = request.GetResponse();
                    if (response != null)
                    {
                        byteLength = (int)response.ContentLength;
                        using (response)
                        using (Stream sr = response.GetResponseStream())
                        using (Stream sw = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                        {
                            byte[] buff = new byte[512];
                            int c = 0; //实际读取的字节数  
                            // Copies the body in 512-byte chunks until Read returns 0 at the end
                            // of the stream.
                            while ((c = sr.Read(buff, 0, buff.Length)) > 0)
                            {
                                downloadedByteLength += c;

                                sw.Write(buff, 0, c);
                            }
                        }
                        DownloadedCallback(GiftId, true);
                    }
                    else
                    {
                        DownloadedCallback(GiftId, false);
                    }
                }
                catch (Exception e) when (e is WebException || e is IOException)
                {
                    // An error status, a timeout or a failed read or write is a failed download.
                    DownloadedCallback(GiftId, false);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private static void DownloadedCallback(int GiftId, bool isSuccess)
        {
            GiftVO gv = GiftListCtrl.GetInstance().GetGift(GiftId);
            // IsLoaded is set on failure too, so it only means the attempt has ended. A failed
            // gift's stored status is left unchanged.
            gv.IsLoaded = true;
            if (isSuccess)
            {
                Debug.Log("AssetBundle successfully loaded: " + gv.FileName);
                SqliteHelp.update(gv.FileName.ToLower(), (int)FileLoadingStatus.complete, gv.TargetVersionNum);
            }
            else
            {
                Debug.Log("Failed to load AssetBundle: " + gv.FileName);
            }
        }

        public static void LoadAssetBundle(PrefabItemVO mi)
        {
            //目前的更新策略
            //先判断加载状态，如果这个版本还没加载完成，就重新加载
            //如果版本加载完成了，判断文件是否存在，如果不存在则更新

            if (mi.CurrentVersionNum() < mi.TargetVersionNum || mi.LoadingStatus() != FileLoadingStatus.complete)
            {
                Debug.Log("need to update cache");
                AsyHttpDownload(mi.Id, mi.AssetBundlePath(), mi.AssetBundleUrl());
            }
            else
            {
                 // This check finds a finished download only when the URL's last segment matches
                 // the file name of AssetBundlePath().
                 if (File.Exists(mi.AssetBundlePath()))
                {
                    Debug.Log("no need to update cache");
                    mi.IsLoaded = true;
                }
                else
                {
                    Debug.Log("need to update");
                    AsyHttpDownload(mi.Id, mi.AssetBundlePath(), mi.AssetBundleUrl());
                }
            }
        }
    }
}
