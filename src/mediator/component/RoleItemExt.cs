/*
 * Shows a role badge: setting Role stores it and swaps in a background sprite and a short label
 * for that role. LOYAL, MERLIN and PERCIVAL share one sprite, while OBERON, MORDRED, MORGANA,
 * ASSASSIN and HENCHMEN share another; each of these has its own one-character label.
 * MERLIN_OR_MORGANA gets a third sprite and a two-character label. RED and BLUE each get their own
 * sprite with an empty label.
 */
using PureMVC.Interfaces;
using com.game.pureMVC;
using com.avalon.entity;
using UnityEngine;
using UnityEngine.UI;
using com.avalon.constant;

namespace com.avalon.mediator.component
{
    public class RoleItemExt : AvalonAppMediator
    {
        public Image roleImage;
        public Text Txtrole;
        private Role mRole;

        public override void OnRegister()
        {
        }

        public Role Role
        {
            get
            {
                return mRole;
            }
            set
            {
                // The sprite is loaded from Resources on every assignment, including when the same
                // role is set again.
                mRole = value;
                // A role outside these cases leaves the previous sprite and label unchanged, even
                // though mRole has already been updated.
                switch (mRole)
                {
                    case Role.LOYAL:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/正派标志底");
                        Txtrole.text = "忠";
                        break;
                    case Role.MERLIN:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/正派标志底");
                        Txtrole.text = "梅";
                        break;
                    case Role.OBERON:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/反派标志底");
                        Txtrole.text = "奥";
                        break;
                    case Role.MORDRED:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/反派标志底");
                        Txtrole.text = "德";
                        break;
                    case Role.MORGANA:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/反派标志底");
                        Txtrole.text = "莫";
                        break;
                    case Role.ASSASSIN:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/反派标志底");
                        Txtrole.text = "刺";
                        break;
                    case Role.PERCIVAL:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/正派标志底");
                        Txtrole.text = "派";
                        break;
                    case Role.HENCHMEN:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/反派标志底");
                        Txtrole.text = "爪";
                        break;
                    case Role.MERLIN_OR_MORGANA:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/未知标志");
                        Txtrole.text = "莫梅";
                        break;
                    // RED and BLUE clear the label, so a badge that previously showed a named role
                    // does not keep its old character.
                    case Role.RED:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/反派标志");
                        Txtrole.text = "";
                        break;
                    case Role.BLUE:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/正派标志");
                        Txtrole.text = "";
                        break;
                }
            }
        }
    }
}
