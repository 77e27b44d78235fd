/*
 * Shows one gift offer and sends it. show wires the send button and fills the cost, the name and
 * the recipient's charm and diamond rewards. It also starts a coroutine that loads the gift image
 * from its URL or persistent path. Sending gives GiftVO.Id to Player.Id, so both must be set
 * first.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.utils;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class GiftItemExt : AvalonAppMediator
    {
        public RawImage RawImage;
        public Text TxtCost;
        public Text TxtName;
        public Text TxtPrizeDiamond;
        public Text TxtPrizeCharm;
        public Button BtnSend;

        public Player Player { get; set; }
      

       

        //加载图片完成
        private void downloadCompleteHandle(Texture texture)
        {
            // The RawImage is made fully opaque, at alpha 255, only after the texture arrives.
            RawImage.texture = texture;
            CommonMediatorMethods.ChangeImageAlpha(RawImage, 255);
        }

        public GiftVO GiftVO { get; set; }

        public void show()
        {
            BtnSend.onClick.AddListener(OnClickBtnSend);
            TxtCost.text =string.Format("消耗钻石:{0}",GiftVO.Cost);
            TxtName.text = string.Format("{0}", GiftVO.Name);
            // Negative charm already carries its minus sign, so -5 prints as -5; zero or more gets
            // a plus, so 0 prints as +0.
            if (GiftVO.Charm < 0)
            {
                TxtPrizeCharm.text = string.Format("对方魅力:{0}", GiftVO.Charm);
            }
            else
            {
                TxtPrizeCharm.text = string.Format("对方魅力:+{0}", GiftVO.Charm);
            }
            
            TxtPrizeDiamond.text = string.Format("对方钻石:+{0}", GiftVO.Prize);
            StartCoroutine(ImageLoader.LoadImage(GiftVO.DownloadingURL(), GiftVO.ImagePersistentDataPath(), downloadCompleteHandle));
        }

        private void OnClickBtnSend()
        {
            RetrieveProxy().giveGift(GiftVO.Id, Player.Id);
        }
    }
}
