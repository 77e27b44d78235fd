/*
 * Switches the league tab between the league list and the joined league's info panel. OnRegister
 * asks the proxy for the account's league info. Each reply clears Container and builds LeagueList
 * when the account's LeagueId is 0, otherwise LeagueInfo. Creating or quitting a league clears the
 * panel at once and asks again, so the view follows the account's new membership.
 */
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.utils;
using com.game.pureMVC;
using PureMVC.Interfaces;
using UnityEngine;

namespace com.avalon.mediator
{
    public class LeagueMediator : AvalonAppMediator {

        public GameObject Container;

        public override void OnRegister()
        {
            RetrieveProxy().getMyLeagueInfo();
        }

        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
            handlers[AvalonConstants.ON_LOAD_LEAGUE_INFO] = OnLoadMyLeague;
            handlers[AvalonConstants.ON_CREATE_LEAGUE] = OnCreateLeague;
            handlers[AvalonConstants.ON_QUIT_LEAGUE] = OnQuitLeague;
        }


        private void OnQuitLeague(INotification notification)
        {
            CommonMediatorMethods.DeleteAllChildren(Container);
            RetrieveProxy().getMyLeagueInfo();
        }

        private void OnCreateLeague(INotification notification)
        {
            CommonMediatorMethods.DeleteAllChildren(Container);
            RetrieveProxy().getMyLeagueInfo();
        }

        private void OnLoadMyLeague(INotification notification)
        {
            CommonMediatorMethods.DeleteAllChildren(Container);
            GameObject go;
            var acc = App.getAccount(getAppId());
            // The choice reads LeagueId from the local account at the moment the reply arrives,
            // not from the reply body.
            if (acc.LeagueId == 0)
            {
                go = MonoBehaviour.Instantiate(Resources.Load("Prefabs/lobby/League/LeagueList")) as GameObject;
            }
            else
            {
                go = MonoBehaviour.Instantiate(Resources.Load("Prefabs/lobby/League/LeagueInfo")) as GameObject;
            }

            go.transform.SetParent(Container.transform);
            initGameObject(go);
        }

        private void initGameObject(GameObject gameObject)
        {
            // Zero offsets put the panel's edges on its anchors, so with stretched anchors it
            // fills Container.
            gameObject.transform.localScale = Vector2.one;
            var rectTransform = gameObject.GetComponent<RectTransform>();
            rectTransform.offsetMin = new Vector2(0, 0);
            rectTransform.offsetMax = new Vector2(0, 0);
        }
    }
}
