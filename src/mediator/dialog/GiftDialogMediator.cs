/*
 * Lets the player pick a gift for another player and lists every gift from GiftListCtrl as a row
 * bound to that target player. Player must be assigned before show runs, because show reads its
 * nickname and hands it to each row. The diamond balance is filled in by show and refreshed
 * whenever ON_UPDATE_ACCOUNT_INFO arrives. Clicking the background removes the dialog.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using com.avalon.entity;
using com.avalon.constant;
using UnityEngine;
using com.game.pureMVC;
using com.avalon.mediator.component;
using com.avalon.utils;
using UnityEngine.UI;
using com.avalon.gameRoomScene;

namespace com.avalon.mediator.dialog
{
    public class GiftDialogMediator : AvalonAppMediator
    {
        #region UI
        public Button BtnBg;
        public GameObject ContentPanel;
        public GameObject Prefab;
        public Text TxtDiamond;
        public Text TxtName;
        #endregion

        private Player _player;

        public override void OnRegister()
        {
            BtnBg.onClick.AddListener(onCloseButtonClick);
        }

        #region Event Handler
        public void show()
        {
            Account account = App.getAccount(getAppId());
            TxtName.text = _player.Nickname;
            TxtDiamond.text = account.Diamonds.ToString();
            foreach (GiftVO gift in GiftListCtrl.GetInstance().GetGiftList())
            {
                processGiftItemDetail(gift);
            }
        }
        #endregion

        public Player Player
        {
            get { return _player; }
            set { _player = value; }
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.ON_UPDATE_ACCOUNT_INFO] = new BaseMediator.handler(OnUpdateAccountInfo);
        }

        /// <summary>
        /// The balance is reread from the account rather than taken from the notification body, so
        /// any account update refreshes it.
        /// </summary>
        private void OnUpdateAccountInfo(INotification notification)
        {
            Account account = App.getAccount(getAppId());
            TxtDiamond.text = account.Diamonds.ToString();
        }

        /// <summary>
        /// Each row gets the target player and the gift before show so it can render and act on
        /// both; for example, five gifts yield five rows under ContentPanel, scaled back to one
        /// after SetParent.
        /// </summary>
        public void processGiftItemDetail(GiftVO gift)
        {
            GameObject row = Instantiate(Prefab);
            GiftItemExt item = row.GetComponent<GiftItemExt>();
            item.Player = _player;
            item.GiftVO = gift;
            item.show();
            row.transform.SetParent(ContentPanel.transform);
            row.transform.localScale = Vector2.one;
        }

        private void onCloseButtonClick()
        {
            DialogManager.removeDialog(gameObject);
        }
    }
}
