/*
 * Shows an expedition result image and removes itself two seconds after registration.
 */
using com.avalon.constant;
using com.avalon.gameRoomScene;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{
    public class ExpeditionResultDialogMediator : AvalonAppMediator
    {
        public Image ImageResult;
        
        /// <summary>
        /// Write-only. RED and BLUE each load their own sprite from Resources each time the value
        /// is set; any other value leaves the current sprite.
        /// </summary>
        public GameResult Result
        {
            set
            {
                switch (value)
                {
                    case GameResult.RED:
                        ImageResult.sprite =Resources.Load<Sprite>("Images/游戏房间/出征失败");
                        break;
                    case GameResult.BLUE:
                        ImageResult.sprite = Resources.Load<Sprite>("Images/游戏房间/出征成功");
                        break;
                }
            }
        }
        
        public override void OnRegister()
        {
            base.Invoke("close",2);
        }
        private void close()
        {
            DialogManager.removeDialog(gameObject);
        }
    }
}
