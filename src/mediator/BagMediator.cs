/*
 * Drives the bag screen listing the account's avatar items. On registration it asks the proxy for
 * the list and loads the account's current skin bundle, drawing it into AvatarContent when loading
 * completes. The list arrives later as a notification and yields one BagItem per entry under
 * Content, and a use-avatar notification redraws the account's current skin.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.mediator.component;
using com.avalon.platform.utils;
using com.avalon.proxy;
using com.avalon.utils;
using com.game.pureMVC;
using PureMVC.Patterns;

namespace com.avalon.mediator
{
    public class BagMediator : AvalonAppMediator
    {
        public GameObject AvatarContent;
        public GameObject Content;
        public GameObject prefabItem;

        public override void OnRegister()
        {
            
            AvalonProxy proxy=this.FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
            // The result is not returned here; it comes back through the ON_LOAD_AVATAR_LIST
            // notification handled by onLoadItem.
            proxy.loadAvatarList();
            Account account = App.getAccount(this.getAppId());
            SkinAssetBundleLoader loader=new SkinAssetBundleLoader(OnloadAssetbundle);
            // Loading is asynchronous; OnloadAssetbundle draws the skin once the bundle is ready.
            loader.LoadAssetBundle(account.Avatar);
        }

        private void OnloadAssetbundle()
        {
            // The account's avatar is read again at completion, so the skin drawn is the one
            // current when loading ends.
            CommonMediatorMethods.ShowSkin(App.getAccount(this.getAppId()).Avatar, AvatarContent, 0.4f);
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.ON_LOAD_AVATAR_LIST] = onLoadItem;
            handlers[AvalonConstants.ON_USE_AVATAR] = onUseAvatar;
        }
        
        /// <summary>
        /// 使用某个装扮
        /// </summary>
        /// <param name="notification"></param>
        private void onUseAvatar(INotification notification)
        {
            // The old skin's objects are removed before drawing the newly used one; no bundle load
            // is started here.
            CommonMediatorMethods.DeleteAllChildren(AvatarContent);
            CommonMediatorMethods.ShowSkin(App.getAccount(this.getAppId()).Avatar, AvatarContent, 0.4f);
        }

        /// <summary>
        /// 加载装扮列表
        /// </summary>
        /// <param name="notification"></param>
        private void onLoadItem(INotification notification)
        {
            // The list is read from the event under the key "list".
            List<MallItemVO> list = (notification.Body as GameEvent).getData<List<MallItemVO>>("list");
            // Items already under Content stay, so each notification appends a further set of
            // rows.
            foreach (var mallItemVo in list)
            {
                GameObject go = UnityEngine.Object.Instantiate(prefabItem);
                go.transform.SetParent(Content.transform);
                // SetParent keeps world position and scale by default, so the scale is reset to 1
                // under the new parent.
                go.transform.localScale = UnityEngine.Vector2.one;
                BagItem bagItem = go.GetComponent<BagItem>();
                bagItem.MallItemVO = mallItemVo;
                bagItem.Show();
            }
        }

    }
}
