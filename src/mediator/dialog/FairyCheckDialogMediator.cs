/*
 * Confirms which player to check. Player must be set before show, which prints that player's seat
 * one-based. Yes sends the zero-based index to the proxy's check before removing the dialog, while
 * no only removes it.
 */
using System;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.proxy;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{
    public class FairyCheckDialogMediator : AvalonAppMediator
    {
        public Button yesButton;
        public Button noButton;
        public Text txtDes;
        private Player _Player;
        
        
        public override void OnRegister()
        {
     
            this.yesButton.onClick.AddListener(onYesButtonClick);
            this.noButton.onClick.AddListener(onNoButtonClick);
            
        }

        public void show()
        {
            // A player with Index 4 is shown as player 5.
            this.txtDes.text = $"确定要查验{_Player.Index+1}号玩家吗？";
        }
        public Player Player
        {
            get { return _Player; }
            set { _Player = value; }
        }

        private void onYesButtonClick()
        {
            (FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy).check(_Player.Index);
            DialogManager.removeDialog(gameObject);
        }
        private void onNoButtonClick()
        {
            DialogManager.removeDialog(gameObject);
        }
    }
}
