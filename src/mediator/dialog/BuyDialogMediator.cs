/*
 * Lets the player rent an item for 7, 30 or 180 days. show, which needs MallItemVO set first,
 * wires the buttons and toggles, prints the price for each duration, picks diamond or coin icons
 * and draws the item's skin. The toggles choose the number of days. Purchase checks the matching
 * balance against price times days before asking the proxy to buy. While the request runs, a
 * freeze dialog is shown, and the store hides it on the buy-avatar notification.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.proxy;
using com.avalon.utils;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{
    public class BuyDialogMediator : AvalonAppMediator
    {

        public Toggle Toggle7Day;
        public Toggle Toggle30Day;
        public Toggle Toggle180Day;
        public Button BtnPurchase;
        public Button BtnClose;
        public Text Txt7Coin;
        public Text Txt30Coin;
        public Text Txt180Coin;
        public GameObject Content;
        public Button BgButton;
        public Button CloseButton;

        public Image imgCoin7;
        public Image imgDiamond7;
        public Image imgCoin30;
        public Image imgDiamond30;
        public Image imgCoin180;
        public Image imgDiamond180;
        
        /// <summary>
        /// Set through the write-only MallItemVO property and read by both show and purchase, so it
        /// must be assigned before show.
        /// </summary>
        private MallItemVO m_MallItemVO;

        /// <summary>
        /// Starts at 7, so a purchase made without touching a toggle is priced for 7 days.
        /// </summary>
        private int days = 7;

        public MallItemVO MallItemVO
        {
            set => m_MallItemVO = value;
        }

        /// <summary>
        /// Listeners are added here, not in OnRegister, so they are attached each time show runs.
        /// </summary>
        public void show()
        {
            CloseButton.onClick.AddListener(onCloseButtonClick);
            BgButton.onClick.AddListener(onCloseButtonClick);
			Toggle180Day.onValueChanged.AddListener(onToggle180Day);
            Toggle30Day.onValueChanged.AddListener(onToggle30Day);
            Toggle7Day.onValueChanged.AddListener(onToggle7Day);
            BtnPurchase.onClick.AddListener(onPurchaseBtnClick);
            BtnClose.onClick.AddListener(onBtnClose);
            BgButton.onClick.AddListener(onBtnClose);

            // CoinType 0 is paid in diamonds, as the purchase check compares it with
            // account.Diamonds. Both branches print the same prices and differ only in which icons
            // are shown.
            if (m_MallItemVO.CoinType == 0)
            {
                // A price of 5 shows 35, 150 and 900 for the three durations.
                Txt7Coin.text = string.Format("{0}",m_MallItemVO.Price*7);
                Txt30Coin.text = string.Format("{0}",m_MallItemVO.Price*30);
                Txt180Coin.text = string.Format("{0}",m_MallItemVO.Price*180);
                
                this.imgDiamond7.gameObject.SetActive(true);
                this.imgDiamond30.gameObject.SetActive(true);
                this.imgDiamond180.gameObject.SetActive(true);
                
                this.imgCoin7.gameObject.SetActive(false);
                this.imgCoin30.gameObject.SetActive(false);
                this.imgCoin180.gameObject.SetActive(false);
                
            }
            else
            {
                Txt7Coin.text = string.Format("{0}",m_MallItemVO.Price*7);
                Txt30Coin.text = string.Format("{0}",m_MallItemVO.Price*30);
                Txt180Coin.text = string.Format("{0}",m_MallItemVO.Price*180);
                
                this.imgDiamond7.gameObject.SetActive(false);
                this.imgDiamond30.gameObject.SetActive(false);
                this.imgDiamond180.gameObject.SetActive(false);


                this.imgCoin7.gameObject.SetActive(true);
                this.imgCoin30.gameObject.SetActive(true);
                this.imgCoin180.gameObject.SetActive(true);
            }
            CommonMediatorMethods.ShowSkin(m_MallItemVO,Content,0.15f);
            
        }

        private void onCloseButtonClick()
        {
            DialogManager.removeDialog(this.gameObject);
        }
        private void onBtnClose()
        {
            DialogManager.removeDialog(this.gameObject);
        }

        /// <summary>
        /// Only the toggle turning on changes days. The off event from the previously selected
        /// toggle is ignored, so the last toggle switched on decides.
        /// </summary>
        private void onToggle180Day(bool e)
        {
            if (e)
            {
                days = 180;
            }
        }

        private void onToggle30Day(bool e)
        {
            if (e)
            {
                days = 30;
            }
        }

        private void onToggle7Day(bool e)
        {
            if (e)
            {
                days = 7;
            }
        }

        private void onPurchaseBtnClick()
        {
            var account = App.getAccount(getAppId());
            if (m_MallItemVO.CoinType == 0)
            {
                // With a price of 5 and 30 days, the player needs at least 150 diamonds.
                if (account.Diamonds >= m_MallItemVO.Price*days)
                {
                    // Shown before the request and hidden by StoreMediator when the buy-avatar
                    // notification arrives; this dialog itself closes straight away.
                    gameRoomScene.DialogManager.showFreezeDialog();
                    (FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy).buyAvatar(this.m_MallItemVO.Id,days);
                    this.onBtnClose();
                }
                else
                {
                    // A balance that is too low only shows a hint; the dialog stays open so
                    // another duration can be picked.
                    DialogManager.HintInfo(MSG.DoNotHaveEnoughDiamond);
                }
            }
            else
            {
                if (account.Coin >= m_MallItemVO.Price*days)
                {
                    gameRoomScene.DialogManager.showFreezeDialog();
                    (FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy).buyAvatar(this.m_MallItemVO.Id,days);
                    this.onBtnClose();
                }
                else
                {
                    DialogManager.HintInfo(MSG.DoNotHaveEnoughCoin);
                }
            }
            
        }

        
    }
}
