/*
 * Shows one online-play reward tier and lets the player claim it once enough play time has built
 * up. Index sets the threshold, and the view is recomputed on register and after each
 * ON_GET_ONLINE_GAME_PRIZE notification.
 */
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using System.Collections.Generic;
using com.game.pureMVC;
using com.avalon.proxy;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.platform.utils;

namespace com.avalon.mediator.component
{
    public class OnlineGame : AvalonAppMediator
    {
        public Text TxtDes;
        public Button BtnUse;
        public int Index;

        public override void OnRegister()
        {
            updateView();
            BtnUse.onClick.AddListener(delegate {
                RetrieveProxy().GetOnlineGamePrize(Index);
            });
        }

        private void updateView()
        {
            Account account = App.getAccount(getAppId());
            // The threshold is Index times 3,600,000 in GameTime's units. For example, with Index
            // 2 and GameTime 5,000,000, timeLeft is 2,200,000, so the button stays hidden and the
            // remaining wait is shown.
            int timeLeft = 3600000*Index - account.GameTime;
            if(timeLeft <= 0)
            {
                TxtDes.text = "现在可领取";
                BtnUse.gameObject.SetActive(true);
            }
            else
            {
                TxtDes.text = string.Format("游戏{0}后领取", DateUtils.GetDateTimeSpanH(timeLeft));
                BtnUse.gameObject.SetActive(false);
            }

        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.ON_GET_ONLINE_GAME_PRIZE] = OnGetOnlineGamePrize;
        }

        void OnGetOnlineGamePrize(INotification notification)
        {
            updateView();
        }
    }
}
