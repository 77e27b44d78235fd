/*
 * A photo-cropping dialog. setTexture shows a picture scaled to the full screen width. OK starts a
 * coroutine that reads the screen pixels under the frame image into a new texture, hands it to
 * callback and closes the dialog. Cancel only closes the dialog. callback must be assigned before
 * OK is pressed.
 */
using com.avalon.mediator;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using com.avalon.gameRoomScene;

namespace com.avalon.mediator
{
    public class EditPhotoExt:AvalonAppMediator
    {
        public RawImage photo;
        public Button OkButton;
        public Button CancelButton;
        public Image frame;
        public CreateLeagueMediator.appleImage callback;

        public override void OnRegister()
        {
            OkButton.onClick.AddListener(OnClickOkBtn);
            CancelButton.onClick.AddListener(OnClickCancelBtn);
        }

        void OnClickCancelBtn()
        {
            DialogManager.removeDialog(gameObject);
        }

        /// <summary>
        /// SetNativeSize sets the rect to the texture's pixel size, so the ratio is the texture's
        /// height over its width. For example, an 800x600 texture on a 1080-wide screen gives a
        /// ratio of 0.75 and a size of 1080x810.
        /// </summary>
        public void setTexture(Texture2D texture2D)
        {
            photo.texture = texture2D;
            photo.SetNativeSize();
            var ratio = photo.rectTransform.rect.height / photo.rectTransform.rect.width;
            var height = Screen.width * ratio;
            photo.rectTransform.sizeDelta = new Vector2(Screen.width, height);
        }

        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
        }

        IEnumerator pngCapture()
        {
            // ReadPixels copies from the current render target, so waiting for the end of the
            // frame makes it read the fully drawn screen.
            yield return new WaitForEndOfFrame();
            int width = (int)frame.rectTransform.rect.width;
            int height = (int)frame.rectTransform.rect.height;
            Vector3 frameCenter = RectTransformUtility.WorldToScreenPoint(Camera.main, frame.transform.position);
            Debug.Log(frameCenter);
            var texture2D = new Texture2D(width, height, TextureFormat.RGB24, false);
            // The rectangle is centred on the frame's screen position, and its size comes from the
            // frame's rect units, not screen pixels.
            texture2D.ReadPixels(new Rect(frameCenter.x - width / 2f, frameCenter.y - height / 2f, width, height), 0, 0);
            // Apply uploads the copied pixels before the texture is passed on.
            texture2D.Apply();
            callback(texture2D);
            // Closing reuses the cancel handler, so the dialog is removed after the callback has
            // received the texture.
            OnClickCancelBtn();
        }

        void OnClickOkBtn()
        {
            StartCoroutine(pngCapture());
        }
    }
}
