/*
 * Loads images through a local cache. LoadImage reads the file from disk when both a database
 * record for the URL and size and the file exist; otherwise it downloads the image, writes it as
 * PNG and records it, then passes the texture to the caller's handler. ScaleTexture resamples a
 * texture to a new size.
 */
using System;
using System.Collections;
using System.IO;
using LitJson;
using UnityEngine;
using UnityEngine.Events;
using com.avalon.platform.utils;

namespace com.avalon.utils
{
	public class ImageLoader{

        public static IEnumerator LoadImage(bool small, string Url, string PersistentPath, downloadCompleteHandle downloadCompleteHandle)
        {
            Texture2D texture = new Texture2D(0, 0);
            //save to local cache
            string dir = Path.GetDirectoryName(PersistentPath);
            string fileName = PersistentPath;
            // Small images use PersistentPath as is; large ones go in the same folder with a "b_"
            // prefix, so /cache/a.png becomes /cache/b_a.png.
            if (!small) {
                fileName = dir + "/b_"+Path.GetFileName(fileName);
            }
            //read cache
            DataRow dataRow = SqliteHelp.readSamllAvatar(Url,small);
            byte[] bytes;
            bool loadedFromCache = false;
            if (dataRow != null && File.Exists(fileName))
            {
                bytes = File.ReadAllBytes(fileName);
                texture.LoadImage(bytes);
                loadedFromCache = true;
            }
            //download
            if (!loadedFromCache)
            {
                string downloadUrl = new string(Url.ToCharArray());
                // For large images, a URL ending in /132 has each "/132" replaced by "/0". The
                // cache record still uses the original Url.
                if (!small && downloadUrl.EndsWith("/132"))
                {
                    downloadUrl = downloadUrl.Replace("/132", "/0");
                }
                WWW www = new WWW(downloadUrl);
                yield return www;
                if (www.isDone && www.error == null) {
                    texture = www.texture;
                    bytes = texture.EncodeToPNG();
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    File.WriteAllBytes(fileName, bytes);
                    // A record is inserted only when none existed, so a record whose file was
                    // missing is not added twice.
                    if (dataRow == null)
                    {
                        SqliteHelp.insertSmallAvatar(Url, small);
                    }
                }
                www.Dispose();
            }
            
            // The handler runs on failure too. A failed download writes nothing and hands over the
            // empty 0x0 texture created at the start.
            if (downloadCompleteHandle != null) {
                downloadCompleteHandle(texture);
            }
        }

        public static IEnumerator LoadImage(string Url, string PersistentPath, downloadCompleteHandle downloadCompleteHandle)
        {
            return LoadImage(true, Url, PersistentPath, downloadCompleteHandle);
        }

        public delegate void downloadCompleteHandle(Texture texture);
        public static Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
        {
            Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, false);
            for (int i = 0; i < result.height; ++i)
            {
                for (int j = 0; j < result.width; ++j)
                {
                    try
                    {
                        // Samples bilinearly at normalized coordinates; for example, a target
                        // width of 4 samples u = 0, 0.25, 0.5 and 0.75 of the source.
                        // GetPixelBilinear needs a readable source texture.
                        Color newColor = source.GetPixelBilinear((float)j / result.width, (float)i / result.height);
                        result.SetPixel(j, i, newColor);
                    }
                    catch (Exception ex)
                    {
                        Debug.Log(ex);
                        throw;
                    }
                }
            }
            // Apply uploads the set pixels to the GPU; until then the result renders unchanged.
            result.Apply();
            return result;
        }
    }
}
