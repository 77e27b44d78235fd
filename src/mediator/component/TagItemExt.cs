/*
 * Shows a player's tag as a badge image plus a short role label. The badge starts hidden with
 * empty text at registration, and assigning Tag updates both in place.
 */
using com.avalon.constant;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class TagItemExt : AvalonAppMediator
    {
        public Image roleImage;
        public Text Txtrole;
        private Role _mTag;

        public override void OnRegister()
        {
            roleImage.gameObject.SetActive(false);
            Txtrole.text = "";
        }

        /// <summary>
        /// The getter returns the last assigned role. The setter stores it before the switch, so
        /// the value is kept even when no case matches and nothing visible changes.
        /// </summary>
        public Role Tag
        {
            get { return _mTag; }
            set
            {
                this._mTag = value;
                switch (_mTag)
                {
                    // The eight single roles differ only in their label character. Each loads the
                    // same badge sprite and makes it visible.
                    case Role.LOYAL:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/标签");
                        roleImage.gameObject.SetActive(true);
                        Txtrole.text = "忠";

                        break;
                        

                    case Role.MERLIN:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/标签");
                        roleImage.gameObject.SetActive(true);
                        Txtrole.text = "梅";
                        break;
                    case Role.OBERON:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/标签");
                        roleImage.gameObject.SetActive(true);
                        Txtrole.text = "奥";
                        break;
                    case Role.MORDRED:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/标签");
                        roleImage.gameObject.SetActive(true);
                        Txtrole.text = "德";
                        break;
                    case Role.MORGANA:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/标签");
                        roleImage.gameObject.SetActive(true);
                        Txtrole.text = "莫";
                        break;
                    case Role.ASSASSIN:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/标签");
                        roleImage.gameObject.SetActive(true);
                        Txtrole.text = "刺";
                        break;
                    case Role.PERCIVAL:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/标签");
                        roleImage.gameObject.SetActive(true);
                        Txtrole.text = "派";
                        break;
                    case Role.HENCHMEN:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/标签");
                        roleImage.gameObject.SetActive(true);
                        Txtrole.text = "爪";
                        break;
                    // The combined case gets a two-character label, using the same characters the
                    // MORGANA and MERLIN cases write.
                    case Role.MERLIN_OR_MORGANA:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/标签");
                        roleImage.gameObject.SetActive(true);
                        Txtrole.text = "莫梅";
                        break;
                    // NONE hides the badge but does not clear Txtrole, so the earlier label text
                    // stays as it was.
                    case Role.NONE:
                        roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/标签");
                        roleImage.gameObject.SetActive(false);
                        break;
                }
            }
        }
    }
}
