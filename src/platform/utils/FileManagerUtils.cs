/*
 * Builds paths under one base directory and performs small file tasks. GetInstance lazily creates
 * a shared instance rooted at Config.persistentDataPath.
 */
using UnityEngine;
using System;
using System.IO;
using com.avalon.constant;

namespace com.avalon.platform.utils
{
    public class FileManagerUtils
    {
        /// <summary>
        /// The base path is static, so constructing any instance with another path also changes the
        /// paths the shared instance returns.
        /// </summary>
        private static string _persistancePath;
        private static FileManagerUtils instance;
        public static FileManagerUtils GetInstance()
        {
            if (instance == null)
            {
                instance = new FileManagerUtils(Config.persistentDataPath);
            }
            return instance; 
           
        }
        public FileManagerUtils(string path)
        {
            _persistancePath = path;
        }

        public string getAppPath(string fileName)
        {
            return string.Format("{0}/{1}", _persistancePath,fileName);
        }

        //创建文件  
        public void writeFile(string code,string fileName)
        {
            // Opens the file in append mode and creates it if missing, so each call adds the text
            // as a new line after the existing content.
            StreamWriter sw = new StreamWriter(getAppPath(fileName), true);
            sw.WriteLine(code);
            sw.Close();
        }

        /// <summary>
        /// Takes a file path and creates its parent directory, together with any missing parents
        /// above it.
        /// </summary>
        public void CreateDir(string file)
        {
            string dir = Path.GetDirectoryName(file);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }


        public void deletePngFiles(string path)
        {
            DirectoryInfo theFolder = new DirectoryInfo(path);
            //遍历文件夹
            foreach (FileInfo file in theFolder.GetFiles())
            {
                // Only files directly in the folder whose extension is exactly ".png",
                // case-sensitive, are deleted. Subfolders and ".PNG" files stay.
                if(file.Extension.Equals(".png"))
                {
                    File.Delete(file.FullName);
                }
            }
        }

        public void deleteFile(string filePath)
        {
            if(File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }
    }
}
