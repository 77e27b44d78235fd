/*
 * Shows the local account's role as an image for two seconds and then removes the dialog.
 * OnRegister picks a sprite from Resources by the account's role, resizes the image to fit the
 * sprite, and schedules onShowComplete with Unity's Invoke.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.mediator.component;
using UnityEngine;
using UnityEngine.UI;


namespace com.avalon.mediator.dialog
{
    public class ShowMyRoleDialog : AvalonAppMediator
    {
        public Image RoleImage;

        public override void OnRegister()
        {
            Account acc = App.getAccount(getAppId());
            // Each of the eight roles maps to its own sprite path under Images. Any other value
            // falls to default and keeps whatever sprite the image already had.
            switch (acc.Role)
            {
                case Role.MERLIN:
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
                default:
                    break;
            }
            // This runs after the switch so that the image takes the loaded sprite's pixel size.
            RoleImage.SetNativeSize();

            // The name passed to Invoke must match the private method below. Renaming one without
            // the other stops the dialog from closing.
            Invoke("onShowComplete", 2f);

        }

        private void onShowComplete()
        {
            DialogManager.removeDialog(gameObject);
        }

    }
}
