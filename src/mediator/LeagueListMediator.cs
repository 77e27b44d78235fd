/*
 * Shows a paged list of leagues that grows as the user scrolls, plus a create button for an
 * account with no league. Each page is requested from the proxy with the page size and the current
 * page index. The reply notification stores the total count in the pagination object and appends
 * its leagues to Container. Ending a drag at the scrollbar's end moves to the next page and
 * requests it while pages remain.
 */
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.mediator.component;
using com.game.pureMVC;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.avalon.mediator
{
    public class LeagueListMediator : AvalonAppMediator, IEndDragHandler
    {
        private int LeagueListPageSize = 50;
        public Scrollbar bar;
        private Pagination _pagination;
        public GameObject Container;
        public Button BtnCreate;

        public override void OnRegister()
        {
            _pagination = new Pagination(LeagueListPageSize);
            var acc = App.getAccount(getAppId());
            // A LeagueId of 0 marks an account outside any league, which is the only case that
            // shows the create button.
            if (acc.LeagueId == 0)
            {
                BtnCreate.gameObject.SetActive(true);
            }
            else
            {
                BtnCreate.gameObject.SetActive(false);
            }

            BtnCreate.onClick.AddListener(CreateLeague);
            LoadLeagueList();
        }

        private void CreateLeague()
        {
            DialogManager.popupDialog("Prefabs/lobby/League/createLeague");
        }

        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
            handlers[AvalonConstants.ON_LOAD_LEAGUE_LIST] = OnLoadLeagueList;
        }

        /// <summary>
        /// Runs when a drag ends, and a scrollbar value of exactly 0 counts as reaching the end.
        /// The page counter advances before the bound check, so it moves on even when no request
        /// follows.
        /// </summary>
        public void OnEndDrag(PointerEventData eventData)
        {
            if (bar.value == 0f)
            {
                _pagination.nextPage();

                if (_pagination.getCurrentPage() < _pagination.getMaxPage())
                {
                    LoadLeagueList();
                }
            }
        }

        private void OnLoadLeagueList(INotification notification)
        {
            var result = notification.Body as GameEvent;
            var leagues = result.getData<List<LeagueItemVO>>("list");
            var totalCount = result.getData<int>("totalCount");
            // The total is refreshed from every reply before its items are added. Items pile up
            // across pages because Container is never cleared here.
            _pagination.setTotalSize(totalCount);
            foreach (var league in leagues)
            {
                createItem(league);
            }
        }

        private void createItem(LeagueItemVO leagueItemVo)
        {
            var go =
                MonoBehaviour.Instantiate(Resources.Load("Prefabs/lobby/League/LeagueListItem")) as GameObject;
            var item = go.GetComponent<LeagueListItemMediator>();
            go.transform.SetParent(Container.transform);
            go.transform.localScale = Vector2.one;
            item.LeagueItemVo = leagueItemVo;
            item.show();
        }

        private void LoadLeagueList()
        {
            RetrieveProxy().listLeague(LeagueListPageSize, _pagination.getCurrentPage());
        }
    }
}
