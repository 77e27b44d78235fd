/*
 * Holds one news entry; its local path joins Config.persistentDataPath and FileName with a slash,
 * while the URL appends FileName to Config.NewsImgUrl directly, with no separator added.
 */
using UnityEngine;
using com.avalon.constant;

namespace com.avalon.entity
{
    public class NewsVO
    {
        public int Id { get; set; }
        public long Time { get; set; }
        public bool Validate { get; set; }
        public string Message { get; set; }
        public string FileName { get; set; }
        public string PersistentDataPath
        {
            get { return  Config.persistentDataPath + "/" + FileName; }
        }
        public string DownloadingURL
        {
            get { return  Config.NewsImgUrl + FileName; }
        }
    }
}
