/*
 * Shows one row of a league ranking: position, league name, strength and an emblem image fetched
 * asynchronously. After SetItem and order are set, show fills the texts and starts a coroutine
 * through ImageLoader.LoadImage with the item's download URL and local path. OnLoadComplete then
 * puts the returned texture on Head.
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
    public class RankLeagueItem : AvalonAppMediator
    {
        public int order;
        public Image ImgNum1;
        public RawImage Head;
        public Text name;
        public Text shili;
        public Text TxtOrder;
        public LeagueItemVO Item;
        public Button BtnDetail;

        public void show()
        {
            name.text = Item.LeagueName;

            // Positions 1 to 3 show a badge sprite; every other order is written into TxtOrder.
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

            shili.text = Item.LeagueStrength.ToString();
            // The coroutine runs on this component, so it stops if the row is destroyed before the
            // image arrives.
            StartCoroutine(ImageLoader.LoadImage(Item.downloadingURL, Item.persistentDataPath, OnLoadComplete));
            
        }
        void OnLoadComplete(Texture texture)
        {
            Head.texture = texture;
        }

        public void SetItem(LeagueItemVO item)
        {
            Item = item;
        }
    }
}
