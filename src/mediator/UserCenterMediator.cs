/*
 * Shows the account's profile statistics. Registration asks the proxy to load the account info and
 * makes the edit-name button open the rename dialog. The LOAD_MY_INFO notification then copies the
 * account's values into the text fields. After that, the avatar's asset bundle is loaded, and once
 * it is ready the skin is drawn into Content.
 */
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.utils;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;
using com.game.pureMVC;
using com.avalon.platform.utils;
using com.avalon.proxy;
using com.avalon.gameRoomScene;
namespace com.avalon.mediator
{
    public class UserCenterMediator : AvalonAppMediator
    {
        public Text txtCharmValue;
        public Text txtCharmRank;
        public Text txtScoreValue;
        public Text txtScoreRank;
        public Text txtWealthValue;
        public Text txtWealthRank;
        public Text txtVictory;
        public Text txtLose;
        public Text txtTotal;
        public Text txtHenchmenVictory;
        public Text txtMerlinVictory;
        public Text txtPercivalVictory;
        public Text txtMorganaVictory;
        public Text txtMordredVictory;
        public Text txtOberonVictory;
        public Text txtAssassinVictory;
        public Text txtLoyalVictory;
        public GameObject Content;
        public Button editName;
        public override void OnRegister()
        {
            var proxy = (FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy);
            
            // This is only a request; the fields keep their old values until the LOAD_MY_INFO
            // notification reaches OnLoadMyInfo.
            proxy.loadMyInfo();
            editName.onClick.AddListener(()=>{
                DialogManager.popupDialog("Prefabs/lobby/userCenter/modifyNameDialog");
            });
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.LOAD_MY_INFO] = OnLoadMyInfo;
        }

        private void OnLoadMyInfo(INotification notification)
        {
            // The account is read from App when the notification arrives, so it holds whatever the
            // load stored.
            var account = App.getAccount(getAppId());
            
            txtCharmValue.text = account.Charm.ToString();
            txtScoreValue.text = account.Score.ToString();
            txtTotal.text = account.totalGames.ToString();
            txtCharmRank.text = account.CharmRank.ToString();
            txtScoreRank.text = account.ScoreRank.ToString();
            txtWealthRank.text = account.CostRank.ToString();
            txtWealthValue.text = account.Cost.ToString();
            txtVictory.text = account.victoryGames.ToString();
            txtHenchmenVictory.text = account.henchmenVictory.ToString();
            txtMerlinVictory.text = account.merlinVictory.ToString();
            txtPercivalVictory.text = account.percivalVictory.ToString();
            txtMordredVictory.text = account.mordredVictory.ToString();
            txtMorganaVictory.text = account.morganaVictory.ToString();
            txtOberonVictory.text = account.oberonVictory.ToString();
            txtAssassinVictory.text = account.assassinVictory.ToString();
            txtCharmValue.text = account.Charm.ToString();
            txtLoyalVictory.text = account.loyalVictory.ToString();
            // Losses are derived rather than stored: 20 total games with 12 victories shows 8.
            txtLose.text = (account.totalGames - account.victoryGames).ToString();
            // The loader calls OnloadAssetbundle once the bundle for the avatar is loaded, so the
            // skin is only drawn after its assets exist.
            SkinAssetBundleLoader loader = new SkinAssetBundleLoader(OnloadAssetbundle);
            loader.LoadAssetBundle(account.Avatar);
        }

        private void OnloadAssetbundle()
        {
            // Reads the avatar again from the account instead of keeping the one the loader was
            // given.
            CommonMediatorMethods.ShowSkin(App.getAccount(getAppId()).Avatar,Content,0.4f);
        }
    }
}
