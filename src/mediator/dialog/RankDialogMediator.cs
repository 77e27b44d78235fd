using System.Collections.Generic;
using com.avalon.entity;
using com.avalon.mediator.component;
using com.avalon.proxy;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{
	using constant;
	using PureMVC.Interfaces;
	using utils;

	public class RankDialogMediator : AvalonAppMediator, IEndDragHandler
	{
        /// <summary>
        /// This is used for both the pagination size and the page request, so the two stay in step.
        /// </summary>
        int LeagueListPageSize = 50;
		
		public Scrollbar bar;
		public GameObject ContentPanel;
		public Toggle toggleScore;
		public Toggle toggleWealth;
		public Toggle toggleCharm;
		public Toggle toggleLeague;
		public GameObject PrefabCharm;
		public GameObject PrefabScore;
		public GameObject PrefabWealth;
		public GameObject PrefabLeague;

	    private Pagination _pagination;

		/// <summary>
		/// rank is the running rank number shown on each row. It is reset to 1 whenever a tab is
		/// chosen, and it keeps counting across league pages.
		/// </summary>
		int rank = 1;
		/// <summary>
		/// The tab whose list was last asked for: the order codes 0 to 2, or 3 for the league tab.
		/// A reply for another tab is dropped.
		/// </summary>
		int tab;
		public override void OnRegister ()
		{
		    _pagination = new Pagination(LeagueListPageSize);
		    toggleScore.onValueChanged.AddListener(delegate(bool isOn)
		    {
		        if (isOn)
		        {
		            rank = 1;
		            loadRank(0);
		        }
		    });

            toggleCharm.onValueChanged.AddListener(delegate (bool isOn)
            {
                if (isOn)
                {
                    rank = 1;
                    loadRank(1);
                }
            });
			
            toggleWealth.onValueChanged.AddListener(delegate (bool isOn)
			{
				if (isOn)
				{
				    rank = 1;
					loadRank(2);
				}
			});

            toggleLeague.onValueChanged.AddListener(delegate (bool isOn)
            {
                if (isOn)
                {
                    rank = 1;
                    _pagination = new Pagination(LeagueListPageSize);
                    loadLeagueRank();
                }
            });

			// The score tab is loaded at first open without going through its toggle handler.
			loadRank(0);
		}

		protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
		{
			handlers[AvalonConstants.ON_GET_ORDER] = onLoadRank;
		    handlers[AvalonConstants.ON_LOAD_LEAGUE_LIST] = onLoadLeagueRank;
		}

	    /// <summary>
	    /// Paging only applies to the league tab. A scrollbar value of 0 means the list was dragged
	    /// to the bottom. The page is advanced first, and a request is only sent while it stays
	    /// below the max page. Choosing the league tab starts again from the first page.
	    /// </summary>
	    public void OnEndDrag(PointerEventData eventData)
	    {
            if (toggleLeague.isOn)
            {
                if (bar.value == 0)
                {
                    _pagination.nextPage();
                    if (_pagination.getCurrentPage() < _pagination.getMaxPage())
                    {
                        loadLeagueRank();
                    }
                }
            }
	    }

        /// <summary>
        /// Order codes are 0 score, 1 charm and 2 wealth, matching the arguments to loadRank. A
        /// nonzero result code or an unknown order leaves the panel empty.
        /// </summary>
        private void onLoadRank(INotification notification)
		{
			GameEvent ge = (GameEvent)notification.Body;
		    if (ge.GetCode() == 0 && ge.getData<int>("order") == tab)
			{
				List<PlayerOrderVO> list = ge.getData<List<PlayerOrderVO>>("list");
				int order = ge.getData<int>("order");
				switch (order)
				{
				    case 0://战力
				        ProcessScoreRank(list);
				        break;
				    case 1://魅力
				        ProcessCharmRank(list);
				        break;
				    case 2://财富
				        ProcessWealthRank(list);
				        break;
				}
			}
		}
        private void onLoadLeagueRank(INotification notification)
        {
            GameEvent ge = notification.Body as GameEvent;
            if (tab != 3) return;
            List<LeagueItemVO> list = ge.getData<List<LeagueItemVO>>("list");
            int count = ge.getData<int>("totalCount");
            // The total count must be set before the next drag, because getMaxPage is derived from
            // it.
            _pagination.setTotalSize(count);
            ProcessLeagueRank(list);
        }

		/// <summary>
		/// Each row is parented and then scaled back to 1, because SetParent keeps the world scale
		/// by default.
		/// </summary>
		private void ProcessCharmRank(List<PlayerOrderVO> list)
		{
			foreach (var item in list)
			{
				GameObject obj = Instantiate (PrefabCharm);
				obj.transform.SetParent (ContentPanel.transform);
				obj.transform.localScale = Vector3.one;
				RankCharmItem rci = obj.GetComponent<RankCharmItem> ();
				rci.order = rank;
			    rci.SetItem(item);
		        rci.show();
			    rank++;
			}
		}

		private void ProcessScoreRank(List<PlayerOrderVO> list)
		{
		    foreach (var item in list)
		    {
		        GameObject obj = Instantiate(PrefabScore);
		        obj.transform.SetParent(ContentPanel.transform);
		        obj.transform.localScale = Vector3.one;
		        RankShiliItem rci = obj.GetComponent<RankShiliItem>();
		        rci.order = rank;
		        rci.SetItem(item);
		        rci.show();
		        rank++;
		    }
		}

		private void ProcessWealthRank(List<PlayerOrderVO> list)
		{
			foreach (var item in list)
			{
				GameObject obj = Instantiate (PrefabWealth);
				obj.transform.SetParent (ContentPanel.transform);
				obj.transform.localScale = Vector3.one;
				RankWealthItem rci = obj.GetComponent<RankWealthItem> ();
				rci.order = rank;
			    rci.SetItem(item);
		        rci.show();
			    rank++;
			}
		}

        private void ProcessLeagueRank(List<LeagueItemVO> list)
        {
            foreach (var item in list)
            {
                GameObject obj = Instantiate(PrefabLeague);
                obj.transform.SetParent(ContentPanel.transform);
                obj.transform.localScale = Vector3.one;
                var rci = obj.GetComponent<RankLeagueItem>();
                rci.order = rank;
                rci.SetItem(item);
                rci.show();
                rank++;
            }
        }


        /// <summary>
        /// The panel is cleared when the request goes out, and a late reply of the previous tab is
        /// dropped, so rows from the previous tab never mix with the reply.
        /// </summary>
        private void loadRank(int order)
        {
            CommonMediatorMethods.DeleteAllChildren(ContentPanel);
            tab = order;

            var proxy = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
            proxy.getOrder(order);
		}

        /// <summary>
        /// Each league page clears the panel, so only the current page is shown. The rank numbering
        /// carries on through the rank counter.
        /// </summary>
        private void loadLeagueRank()
        {
            CommonMediatorMethods.DeleteAllChildren(ContentPanel);
            tab = 3;
            RetrieveProxy().listLeague(LeagueListPageSize,_pagination.getCurrentPage());
        }
	}
}
