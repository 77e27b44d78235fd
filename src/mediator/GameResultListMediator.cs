/*
 * Builds the game result list. On register it asks AvalonProxy for the results of the current
 * account. The reply arrives later as an ON_GET_GAME_RESULT_LIST notification, and each result in
 * it becomes a GameResultListItem instance placed under Content.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.mediator.component;
using com.avalon.proxy;
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator
{
    public class GameResultListMediator : AvalonAppMediator
    {
        public GameObject Content;
        public GameObject PrefabGameResultItem;

        public override void OnRegister()
        {
            loadList();
        }

        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
            handlers[AvalonConstants.ON_GET_GAME_RESULT_LIST] = onGetGameResultList;
        }

        private void loadList()
        {
            var account = App.getAccount(getAppId());
            var proxy = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
            // Only sends the request; the data comes back through onGetGameResultList.
            proxy.getGameResultList(account.Id);
            return;
        }

        private void onGetGameResultList(INotification notification)
        {
            var e = notification.Body as GameEvent;
            // The event carries the results under the key "list".
            var list = e.getData<List<GameResultVO>>("list");
            // Items are appended to what Content already holds, so a second notification adds a
            // second set of rows.
            foreach (var result in list)
            {
                var obj = GameObject.Instantiate(PrefabGameResultItem);
                var item = obj.GetComponent<GameResultListItem>();
                item.Item = result;
                item.show();
                obj.transform.SetParent(Content.transform);
                // SetParent keeps the world transform by default, which can change the local
                // scale, so it is reset to one after parenting.
                obj.transform.localScale = Vector3.one;
            }
        }
    }
}
