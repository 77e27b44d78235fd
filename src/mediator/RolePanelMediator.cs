/*
 * Shows the player's own role badge during a game, with a button that opens the role info dialog.
 * updateView hides the image while the account state id is 0 or 1. Otherwise it shows the image,
 * loads the sprite that matches account.Role from Resources, and resizes the image to that sprite.
 * It runs on register, on resume from pause and on the my-role-info notification; the
 * stop-MVP-vote notification only hides the image.
 */
using System.Collections.Generic;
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
    public class RolePanelMediator : AvalonAppMediator
    {
        public Image RoleImage;
        public Button BtnshowInfo;
        public override void OnRegister()
        {
            BtnshowInfo.onClick.AddListener(()=>
            {
                DialogManager.popupDialog("Prefabs/dialog/RoleInfoDialog");
            });
            updateView();
        }

        void OnApplicationPause(bool pauseStatus)
        {
            if (!pauseStatus)
            {
                updateView();
            }
        }

        public void updateView()
        {
            Account account = App.getAccount(getAppId());
            // State ids 0 and 1 hide the badge and return early, before any sprite is loaded; any
            // other id, for example 2, shows it.
            if(account.GetState().Id()==0||account.GetState().Id()==1)
            { 
                RoleImage.gameObject.SetActive(false);
                return;
            }
            else
            { 
                RoleImage.gameObject.SetActive(true);
            }
            // A role outside these eight cases keeps whatever sprite the image already had, and
            // SetNativeSize still runs on it.
            switch (account.Role)
            {
            case Role.MERLIN:
                // Resources.Load returns null when no sprite exists at the path, which leaves the
                // Image with no sprite.
                RoleImage.sprite = Resources.Load<Sprite>("Images/角色状态/梅林");
                break;
            case Role.LOYAL:
                RoleImage.sprite = Resources.Load<Sprite>("Images/角色状态/忠臣");
                break;
            case Role.OBERON:
                RoleImage.sprite = Resources.Load<Sprite>("Images/角色状态/奥伯伦");
                break;
            case Role.MORDRED:
                RoleImage.sprite = Resources.Load<Sprite>("Images/角色状态/莫德雷德");
                break;
            case Role.MORGANA:
                RoleImage.sprite = Resources.Load<Sprite>("Images/角色状态/莫甘娜");
                break;
            case Role.ASSASSIN:
                RoleImage.sprite = Resources.Load<Sprite>("Images/角色状态/刺客");
                break;
            case Role.PERCIVAL:
                RoleImage.sprite = Resources.Load<Sprite>("Images/角色状态/派西维尔");
                break;
            case Role.HENCHMEN:
                RoleImage.sprite = Resources.Load<Sprite>("Images/角色状态/爪牙");
                break;
            }
            // Resizes the image's RectTransform to the pixel size of the sprite just assigned.
            RoleImage.SetNativeSize();
        }

        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
            handlers[AvalonConstants.MY_ROLE_INFO] = onMyRoleInfo;
            handlers[AvalonConstants.STOP_MVP_VOTE] = onStopMvpVote;
        }

        /// <summary>
        /// Hides the badge but leaves its sprite in place. The next updateView call, for example on
        /// resume or on a new my-role-info notification, shows it again unless the state id is 0 or
        /// 1.
        /// </summary>
        void onStopMvpVote(INotification notification)
        {
            RoleImage.gameObject.SetActive(false);
        }

        void onMyRoleInfo(INotification notification)
        {
            updateView();
        }
    }


}
