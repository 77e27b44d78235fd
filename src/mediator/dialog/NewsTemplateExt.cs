/*
 * Shows a news image in a dialog. setNews stores the item and starts a coroutine through
 * ImageLoader with the item's download URL and local path. The completion callback puts the
 * texture on the RawImage at its native size. The close button removes the dialog.
 */
using PureMVC.Interfaces;
using com.avalon.entity;
using UnityEngine.Events;
using com.game.pureMVC;
using UnityEngine;
using com.avalon.mediator.component;
using com.avalon.utils;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{
    public class NewsTemplateExt : AvalonAppMediator
    {
        #region event handler
        public override void OnRegister()
        {
            BtnClose.onClick.AddListener(OnClickBtnClose);
        }
        #endregion

        private void OnClickBtnClose()
        {
            gameRoomScene.DialogManager.removeDialog(gameObject);
        }

        #region variables
        public RawImage rawImages;
        private NewsVO _news;

        public Button BtnClose;
        #endregion

        public void setNews(NewsVO news)
        {
            _news = news;
            StartCoroutine(ImageLoader.LoadImage(false, _news.DownloadingURL, _news.PersistentDataPath, new ImageLoader.downloadCompleteHandle(completeHandler)));
        }

        private void completeHandler(Texture texture)
        {
            rawImages.texture = texture;
            // Color is a struct, so the alpha is changed on a copy and then assigned back to the
            // image.
            Color color = rawImages.color;
            color.a = 255;
            rawImages.color = color;
            rawImages.SetNativeSize();
        }
    }
}
