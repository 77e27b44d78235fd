/*
 * Drives the settings dialog. Two sliders set sound-effect and music volume, which are kept in
 * Config and saved to the SQLite config store. A clean button deletes cached PNG images and their
 * small-avatar database records. On registration, any stored volumes are loaded into Config before
 * the sliders are set. The cache size in MB is then shown together with the version and QQ group
 * text.
 */
using UnityEngine.UI;
using com.avalon.constant;
using com.avalon.platform;
using com.avalon.gameRoomScene;
using com.avalon.platform.utils;
using System.IO;
using UnityEngine;

namespace com.avalon.mediator.dialog
{

	public class SettingDialogMediator : AvalonAppMediator 
	{
		public Button CloseButton;
		public Button BgButton;
		public Slider SliderAudio;
		public Slider SliderBGM;
		public Button BtnClean;
		public Text TxtMem;
		public Text TxtVer;
		public Text TxtQQGroup;


		public override void OnRegister ()
		{
			CloseButton.onClick.AddListener(onCloseButtonClick);
			BgButton.onClick.AddListener(onCloseButtonClick);
			BtnClean.onClick.AddListener(OnClickBtnClean);

			// The listeners are attached before the slider values are set below. Assigning a value
			// that differs from the slider's position therefore fires these handlers, which write
			// the setting back to SQLite.
			SliderAudio.onValueChanged.AddListener (OnAudioChanged);
			SliderBGM.onValueChanged.AddListener (OnBGMChanged);

		    var sqliteAudio = SqliteHelp.readConfig("audio");
		    if (sqliteAudio != null)
		    {
		        // The saved text comes from float.ToString(), and float.Parse reads it back using
		        // the same current culture.
		        Config.SoundValue=float.Parse(sqliteAudio);
		    }
            var sqliteBgm = SqliteHelp.readConfig("bgm");
            if (sqliteBgm != null)
            {
                Config.BGMValue = float.Parse(sqliteBgm);
            }

			SliderAudio.value = Config.SoundValue;
			SliderBGM.value = Config.BGMValue;
			TxtQQGroup.text = string.Format("{0}", Config.QQGroup);
			TxtVer.text = string.Format("V{0}",Config.ver);
			// The byte total is divided by 1000 twice, so 2,500,000 bytes shows as 2.50.
			double mem = MemoryInfo()/1000/1000;
            TxtMem.text = string.Format ("缓存{0}(MB)", mem.ToString("0.00"));
		}
        
		private void onCloseButtonClick()
		{
			DialogManager.removeDialog (this.gameObject);
		}

		private void OnBGMChanged(float val)
		{

			Config.BGMValue = val;

            // The row is inserted the first time and updated on every later change.
            var saved = SqliteHelp.readBGMConfig();
            if (saved == null)
            {
                SqliteHelp.writeBGMConfig(Config.BGMValue.ToString());
            }
            else
            {
                SqliteHelp.updateBGMConfig(Config.BGMValue.ToString());
            }
			// Only the music change is applied to SoundManager at once. The sound-effect volume in
			// OnAudioChanged is only stored.
			SoundManager.GetInstance ().UpdateBGMVolume ();
		}

        private void OnAudioChanged(float val)
        {
            Config.SoundValue = val;
            var saved = SqliteHelp.readAudioConfig();
            if (saved == null)
            {
                SqliteHelp.writeAudioConfig(Config.SoundValue.ToString());
            }
            else
            {
                SqliteHelp.updateAudioConfig(Config.SoundValue.ToString());
            }

        }

        /// <summary>
        /// Sums the sizes of .png files lying directly in the avatar folder, if it exists, and in
        /// the persistent data root. Subfolders are not searched, and Extension.Equals is
        /// case-sensitive, so ".PNG" files are not counted.
        /// </summary>
        private double MemoryInfo()
        {
            double fileLength = 0;
            string path = Config.persistentDataPath + "/Image/Avatar/";
            DirectoryInfo dataDir = new DirectoryInfo(path);

            if (dataDir.Exists)
            {
                foreach (var file in new DirectoryInfo(path).GetFiles())
                {
                    if (file.Extension.Equals(".png"))
                    {
                        double length = file.Length;
                        fileLength += length;
                    }
                }
            }

            string rootPath = Config.persistentDataPath + "/";
            // Unlike the avatar folder, the root is listed without an existence check.
            foreach (var file in new DirectoryInfo(rootPath).GetFiles())
            {
                if (file.Extension.Equals(".png"))
                {
                    double length = file.Length;
                    fileLength += length;

                }
            }
            
                return fileLength;         
        }


		//清缓存
		private void OnClickBtnClean()
		{
			//删除指定路径下后缀为.png的文件
			string path = Config.persistentDataPath + "/Image/Avatar/";
			DirectoryInfo dataDir = new DirectoryInfo(path);

			if (dataDir.Exists)
			{
				FileManagerUtils.GetInstance().deletePngFiles(path);
			}

			//删除指定路径下文件中后缀为.png的文件
			string rootPath = Config.persistentDataPath + "/";
			FileManagerUtils.GetInstance().deletePngFiles(rootPath);

            //删除数据库中的相关表格数据
            SqliteHelp.removeAllSmallAvatar();

            // The size is recomputed after deletion, so the label shows only what remains.
            double mem = MemoryInfo() / 1000 / 1000;
            TxtMem.text = string.Format("{0}(MB)", mem.ToString("0.00"));

		}

	}
}
