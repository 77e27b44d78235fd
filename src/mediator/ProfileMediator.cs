/*
 * Shows the player's account figures in the lobby header (diamonds, coin, nickname, UID and
 * avatar) and wires the pay and settings buttons to dialogs. updateValue reads the account for
 * this mediator's app id and rewrites every field. It runs on register, when the app resumes from
 * pause, and on each of three notifications: my-info loaded, account info updated and App Store
 * payment verified.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.game.pureMVC;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

namespace com.avalon.mediator
{
    public class ProfileMediator : AvalonAppMediator
    {
        public Button SettingButton;
        public component.SmallAvatarMediator Head;
        public Text TxtDiamonds;
        public Text TxtCoin;
        public Text TxtNickname;
        public Button PayButton;
        public Text TxtLeavel;
        public override void OnRegister()
        {
            PayButton.onClick.AddListener(() =>
            {
                // When Config.IsPay is 0, a hint message is shown instead of the pay dialog; any
                // other value opens the dialog.
                if (Config.IsPay == 0)
                {
                    DialogManager.HintInfo("充值维护中");
                }
                else
                {
                    DialogManager.popupDialog("Prefabs/lobby/pay/payDialog");
                }
            });
            SettingButton.onClick.AddListener(() =>
            {
                DialogManager.popupDialog("Prefabs/dialog/SettingDialog");
            });
            updateValue();
        }

        /// <summary>
        /// Unity passes false when the app resumes, and the header is then refreshed from the
        /// current account.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            if (!pauseStatus)
            {
                updateValue();
            }
        }

        protected override void registerNotificationHandler(System.Collections.Generic.Dictionary<string, handler> handlers)
        {
            handlers[AvalonConstants.LOAD_MY_INFO] = OnLoadMyInfo;
            handlers[AvalonConstants.ON_UPDATE_ACCOUNT_INFO] = OnUpdateAccountInfo;
            handlers[AvalonConstants.ON_VERIFY_APP_STORE_PAY] = onVerifyAppStorePay;
        }

        void onVerifyAppStorePay(INotification notification)
        {
            updateValue();
        }

        void OnLoadMyInfo(INotification notification)
        {
            updateValue();
        }

        void OnUpdateAccountInfo(INotification notification)
        {
            updateValue();
        }

        /// <summary>
        /// The account is used without a null check, so it must exist for this app id when this
        /// runs. TxtLeavel shows the account id in the form "UID:{id}"; for example, id 1024 gives
        /// "UID:1024".
        /// </summary>
        void updateValue()
        {
            Account account = App.getAccount(getAppId());
            TxtDiamonds.text = account.Diamonds.ToString();
            TxtCoin.text = account.Coin.ToString();
            TxtNickname.text = account.Nickname;
            TxtLeavel.text = string.Format("UID:{0}", account.Id);
            Head.loadHeadImageWithCache(true,account);
        }
    }


}
