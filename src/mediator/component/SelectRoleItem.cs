/*
 * Shows one selectable role card with its image, name and price, and asks the AvalonProxy to
 * select that role when its button is clicked. SetRole must run before a click for the request to
 * carry the intended role. The price text and the click listener are set up in OnRegister.
 */
using com.avalon.constant;
using com.avalon.proxy;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class SelectRoleItem : AvalonAppMediator
    {
        public Button SelectButton;
        public Image RoleImage;
        public Text price;
        public Text roleName;
        /// <summary>
        /// Holds the last role passed to SetRole. Until then it is the enum's default value, which
        /// a click would send.
        /// </summary>
        private Role _role;

        public Role GetRole()
        {
            return _role;
        }

        public void SetRole(Role role)
        {
            _role = role;
            // Each listed role loads its own sprite and full name. Any other role, such as NONE,
            // is stored in _role but leaves the previous image and text.
            switch (role)
            {
                case Role.MERLIN:
                    RoleImage.sprite = Resources.Load<Sprite>("Images/角色状态/梅林");
                    roleName.text = "梅林";
                    break;
                case Role.LOYAL:
                    RoleImage.sprite = Resources.Load<Sprite>("Images/角色状态/忠臣");
                    roleName.text = "忠臣";
                    break;
                case Role.OBERON:
                    RoleImage.sprite = Resources.Load<Sprite>("Images/角色状态/奥伯伦");
                    roleName.text = "奥伯伦";
                    break;
                case Role.MORDRED:
                    RoleImage.sprite = Resources.Load<Sprite>("Images/角色状态/莫德雷德");
                    roleName.text = "莫德雷德";
                    break;
                case Role.MORGANA:
                    RoleImage.sprite = Resources.Load<Sprite>("Images/角色状态/莫甘娜");
                    roleName.text = "莫甘娜";

                    break;
                case Role.ASSASSIN:
                    RoleImage.sprite = Resources.Load<Sprite>("Images/角色状态/刺客");
                    roleName.text = "刺客";
                    break;
                case Role.PERCIVAL:
                    RoleImage.sprite = Resources.Load<Sprite>("Images/角色状态/派西维尔");
                    roleName.text = "派西维尔";
                    break;
                case Role.HENCHMEN:
                    RoleImage.sprite = Resources.Load<Sprite>("Images/角色状态/爪牙");
                    roleName.text = "爪牙";
                    break;
            }

            // Resizes the image to the loaded sprite's pixel size, so cards with different artwork
            // take different sizes. This also runs when no case matched.
            RoleImage.SetNativeSize();
        }

        public override void OnRegister()
        {
            // The price is the same for every card and is read from Config.JobSelect.
            price.text =  Config.JobSelect.ToString();
            SelectButton.onClick.AddListener(OnClickButton);
        }

        private void OnClickButton()
        {
            // The proxy is looked up by its full type name, and the role is sent as its integer
            // value.
            var avalonProxy = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
            avalonProxy.SelectRole((int) _role);
        }
    }
}
