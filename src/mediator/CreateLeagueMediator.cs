/*
 * Runs the dialog that creates a league from a name, a description and a photo. The image button
 * asks the platform to take a photo; the picture comes back as a notification, which opens a
 * photo-editing dialog whose callback puts the edited texture into photo. Commit rejects an empty
 * name or description, then at the end of the frame encodes the photo as base64 PNG, sends all
 * three fields through the proxy and closes the dialog.
 */
using System.Collections;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.platform.utils;
using com.avalon.proxy;
using com.avalon.utils;
using com.game.pureMVC;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;
using WebSocketSharp;

namespace com.avalon.mediator
{
    public class CreateLeagueMediator : AvalonAppMediator
    {
        public Button BtnClose;
        public Button BtnBg;
        public InputField IFName;
        public InputField IFDes;
        public Text TxtDiamondCost;
        public RawImage photo;
        public Button BtnImage;
        public Button BtnCommit;

        public override void OnRegister()
        {
            BtnClose.onClick.AddListener(OnClickCloseButton);
            BtnBg.onClick.AddListener(OnClickCloseButton);
            BtnCommit.onClick.AddListener(OnClickCommitButton);
            BtnImage.onClick.AddListener(OnClickBtnShowImage);
            // The diamond cost comes from Config and is shown in front of the button label.
            TxtDiamondCost.text = Config.createLeagueDiamond + "创建";
        }

        private void OnClickCommitButton()
        {
            // Only an empty or null name is rejected here.
            if (IFName.text.IsNullOrEmpty())
            {
                DialogManager.HintInfo("公会名称必须在1-10个字符");
                return;
            }

            if (IFDes.text.IsNullOrEmpty())
            {
                DialogManager.HintInfo("公会描述必须在1-30个字符");
                return;
            }
            // The upload runs as a coroutine so it can wait for the end of the frame before
            // reading the texture.
            StartCoroutine(pngCapture());
        }

        IEnumerator pngCapture()
        {
            yield return new WaitForEndOfFrame();
            int textureWidth = photo.texture.width;
            int textureHeight = photo.texture.height;
            
            TextureUtility.ScalePoint(photo.texture as Texture2D, textureWidth,textureHeight);
            // The direct cast throws InvalidCastException if the texture is not a Texture2D,
            // whereas the as-cast above yields null.
            string image = System.Convert.ToBase64String(((Texture2D)photo.texture).EncodeToPNG());
            // The request is sent and the dialog closes straight away without waiting for a reply.
            RetrieveProxy().createLeague(IFName.text, IFDes.text,image);
            OnClickCloseButton();
        }
        void OnClickBtnShowImage()
        {
            // The chosen picture returns asynchronously through the ON_CALL_READ_PHOTO
            // notification handled by OnLoadImage.
            PlatFormCallUtils.getInstance().TakePhoto();
        }

        private void OnClickCloseButton()
        {
            DialogManager.removeDialog(this.gameObject);
        }

        protected override void registerNotificationHandler(System.Collections.Generic.Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.ON_CALL_READ_PHOTO] = OnLoadImage;
        }

        private void OnLoadImage(INotification notification)
        {
            Texture2D texture2D=notification.Body as Texture2D;
            EditPhotoExt editPhotoExt= DialogManager.popupDialog("Prefabs/lobby/League/EditPhoto").GetComponent<EditPhotoExt>();
            editPhotoExt.setTexture(texture2D);
            // The editing dialog hands the edited texture back through this callback, which shows
            // it in photo.
            editPhotoExt.callback = callback;
        }

        public delegate void appleImage(Texture2D texture2D);
        private void callback(Texture2D texture2D)
        {
            photo.texture = texture2D;
        }
    }
}
