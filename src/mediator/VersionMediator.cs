/*
 * Backs an update prompt. The close button removes the dialog, and the update button opens the
 * app's store page on iOS or a package download on Android.
 */
using com.avalon.constant;
using com.avalon.gameRoomScene;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator
{
    public class VersionMediator : AvalonAppMediator
    {
        public Button BtnUpdate;
        public Button BtnClose;
        public override void OnRegister()
        {
            BtnClose.onClick.AddListener(() =>
            {
                DialogManager.removeDialog(gameObject);
            });
            BtnUpdate.onClick.AddListener(() =>
            {
                // Any other platform, including the editor, matches no case, so the button does
                // nothing there.
                switch (Application.platform)
                {
                    case RuntimePlatform.IPhonePlayer:
                        Application.OpenURL("https://apps.apple.com/cn/app/%E5%86%B3%E6%88%98%E9%98%BF%E7%93%A6%E9%9A%86/idYOUR_APP_ID");
                        break;
                    case RuntimePlatform.Android:
                        Application.OpenURL("http://static.example-studio.example/avalon.apk");
                        break;
                }
            });
        }
    }
}
