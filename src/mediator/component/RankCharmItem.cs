/*
 * Shows one row of a charm ranking: position, nickname, charm value and avatar. SetItem stores the
 * PlayerOrderVO and order is set as a field. show reads both, so call it only after both are set.
 */
using UnityEngine;
using com.game.pureMVC;
using com.avalon.entity;
using UnityEngine.UI;
using PureMVC.Interfaces;
using com.avalon.constant;
using com.avalon.mediator.dialog;
using com.avalon.gameRoomScene;
using com.avalon.utils;

namespace com.avalon.mediator.component
{
    public class RankCharmItem : AvalonAppMediator
    {
        public int order;
        public Image ImgNum1;
        public SmallAvatarMediator Head;
        public Text Nickname;
        public Text Charm;
        public Text TxtOrder;
        public PlayerOrderVO Item;
        public Button BtnDetail;

        public void show()
        {
            Nickname.text = Item.Player.Nickname;
            // Positions 1 to 3 get a badge sprite loaded from Resources and leave TxtOrder as it
            // is. Any other order, including 0 or a negative value, is written as text.
            switch (order)
            {
                case 1:
                    ImgNum1.sprite = Resources.Load<Sprite>("Images/排行榜/1");
                    ImgNum1.gameObject.SetActive(true);
                    break;
                case 2:
                    ImgNum1.sprite = Resources.Load<Sprite>("Images/排行榜/2");
                    ImgNum1.gameObject.SetActive(true);
                    break;
                case 3:
                    ImgNum1.sprite = Resources.Load<Sprite>("Images/排行榜/3");
                    ImgNum1.gameObject.SetActive(true);
                    break;
                default:
                    TxtOrder.gameObject.SetActive(true);
                    TxtOrder.text = order.ToString();
                    break;
            }


            Charm.text = Item.Player.Charm.ToString();

            Head.loadHeadImageWithCache(true, Item.Player);
        }

        public void SetItem(PlayerOrderVO item)
        {
            Item = item;
        }


    }
}
