/*
 * Announces the winner of the MVP vote with nickname, one-based seat number and avatar, and closes
 * when the background is clicked.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using com.avalon.entity;
using com.game.pureMVC;
using UnityEngine.UI;
using com.avalon.mediator.component;

namespace com.avalon.mediator.dialog
{
    public class MVPVoteResultDialog : AvalonAppMediator
    {
        #region UI
        public Button BgButton;
        public Text message;
        public SmallAvatarMediator SmallAvatarMediator;
        #endregion

        public Player mvp { get; set; }

        public override void OnRegister()
        {
            BgButton.onClick.AddListener(close);
        }

        public void show()
        {
            // mvp must be set before show; Index is zero-based, so an Index of 4 is displayed as
            // seat 5.
            message.text = string.Format("{0}({1}号)", mvp.Nickname, mvp.Index + 1);
            SmallAvatarMediator.loadHeadImageWithCache(false, mvp);
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {

        }

        private void close()
        {
            gameRoomScene.DialogManager.removeDialog(gameObject);
        }
    }
}
