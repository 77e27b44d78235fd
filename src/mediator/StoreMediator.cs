/*
 * Fills the store list once on registration, creating one item view per mall item from a prefab
 * under Content and handing each view its item data before showing it. When an avatar purchase
 * completes, it hides the freeze dialog that the buy dialog shows while the request is pending.
 */
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.mediator.component;
using com.game.pureMVC;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace com.avalon.mediator
{
    public class StoreMediator : AvalonAppMediator
    {
        public GameObject Content;
        public GameObject prefabItem;

        public override void OnRegister()
        {
            var mallItemVOs = StoreItemListCtrl.GetInstance().GetItemList();

            foreach (var vo in mallItemVOs)
            {
                var item = Instantiate(prefabItem);
                item.transform.SetParent(Content.transform);
                // SetParent keeps the world transform by default, so the scale is reset to one
                // after reparenting.
                item.transform.localScale = Vector2.one;
                var storeItem = item.GetComponent<StoreItem>();
                // The data is set before show so the item renders its own entry.
                storeItem.MallItemVO = vo;
                storeItem.show();
            }
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.ON_BUY_AVATAR] = onBuyAvatar;
        }

        private void onBuyAvatar(INotification notification)
        {
            com.avalon.gameRoomScene.DialogManager.hideFreezeDialog();
        }
    }
}
