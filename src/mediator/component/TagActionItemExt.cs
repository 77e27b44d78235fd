/*
 * Represents one tag option in a player's tag picker. Its button toggles this option's role as the
 * player's tag, stores it through the proxy by player index, and sends SET_TAG. Every item
 * handling SET_TAG then re-highlights itself by comparing its Player's Tag with its own role. Tag
 * and Player must be set before a click, and the label is built from Tag in OnRegister.
 */
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.proxy;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class TagActionItemExt : AvalonAppMediator
    {
        public Image roleImage;
        public Text Txtrole;
        private Role _mTag;
        public Button BtnSelect;
        private bool _select = false;

        /// <summary>
        /// The sprite and label come from _select and _mTag as they stand at registration. A role
        /// outside the eight cases leaves the label unchanged.
        /// </summary>
        public override void OnRegister()
        {
            if (_select)
            {
                roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/标签");
            }
            else
            {
                roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/标签2");
            }

            switch (_mTag)
            {
                case Role.LOYAL:
                    Txtrole.text = "忠";
                    break;
                case Role.MERLIN:
                    Txtrole.text = "梅";
                    break;
                case Role.OBERON:
                    Txtrole.text = "奥";
                    break;
                case Role.MORDRED:
                    Txtrole.text = "德";
                    break;
                case Role.MORGANA:
                    Txtrole.text = "莫";
                    break;
                case Role.ASSASSIN:
                    Txtrole.text = "刺";
                    break;
                case Role.PERCIVAL:
                    Txtrole.text = "派";
                    break;
                case Role.HENCHMEN:
                    Txtrole.text = "爪";
                    break;
            }

            BtnSelect.onClick.AddListener(() =>
            {
                var avalonProxy = RetrieveProxy();
                // A second click on the selected item clears the tag: Player.Tag becomes NONE and
                // the proxy receives 0. Otherwise this item's role is written to both.
                if (_select)
                {
                    Player.Tag = Role.NONE;
                    avalonProxy.setTag(Player.Index, 0);
                    select(false);
                }
                else
                {
                    Player.Tag = _mTag;
                    avalonProxy.setTag(Player.Index, (int) _mTag);
                    select(true);
                }

                // The notification fires after Player.Tag has changed, so receivers compare
                // against the new tag. onSetTag does not read the index in the body.
                var gameEvent = new GameEvent(0);
                gameEvent.putData("index", Player.Index);
                SendNotification(AvalonConstants.SET_TAG, gameEvent);
            });
        }

        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
            handlers[AvalonConstants.SET_TAG] = onSetTag;
        }

        /// <summary>
        /// When several items share one Player, only the item whose role equals the new tag stays
        /// highlighted and the rest are cleared.
        /// </summary>
        private void onSetTag(INotification notification)
        {
            select(Player.Tag == _mTag);
        }


        /// <summary>
        /// Only updates the flag and the sprite; it does not change Player.Tag or notify anyone.
        /// </summary>
        public void select(bool value)
        {
            _select = value;
            if (_select)
            {
                roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/标签");
            }
            else
            {
                roleImage.sprite = Resources.Load<Sprite>("Images/游戏房间/标签2");
            }
        }

        public Role Tag
        {
            get { return _mTag; }
            set { _mTag = value; }
        }

        public Player Player { set; get; }
    }
}
