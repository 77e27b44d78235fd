/*
 * Lists league members in pages of 50 that load as the user scrolls. Registration creates the
 * pagination with that page size and requests the first page. Each reply records the total member
 * count and appends one row per member. Ending a drag with the scrollbar at zero advances the page
 * and requests it only while the new page index stays below the maximum page the pagination
 * reports.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using com.avalon.entity;
using UnityEngine.Events;
using com.game.pureMVC;
using UnityEngine;
using com.avalon.mediator.component;
using com.avalon.utils;
using UnityEngine.UI;
using com.avalon.constant;
using com.avalon.proxy;
using com.avalon.gameRoomScene;

namespace com.avalon.mediator.dialog
{
    public class LeagueMemberDialogMediator : AvalonAppMediator, UnityEngine.EventSystems.IEndDragHandler
    {
        #region UI
        public GameObject ContentPanel;
        public GameObject PrefabMember;
        #endregion

        #region variable
        /// <summary>
        /// Page size, used both to build Pagination and as the item count requested from the proxy.
        /// </summary>
        private int ItemSize = 50;
        private Pagination _pagination;
        public Scrollbar bar;
        #endregion

        public override void OnRegister()
        {

            _pagination = new Pagination(ItemSize);
            LoadMemberList();
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.GET_LEAGUE_MEMBER_LIST] = new BaseMediator.handler(onGetMemberList);
        }

        public void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            // The page counter moves forward before the bound check, so later drags keep advancing
            // it even when nothing more is loaded.
            if (bar.value == 0)
            {
                _pagination.nextPage();
                if (_pagination.getCurrentPage() < _pagination.getMaxPage())
                {
                    LoadMemberList();
                }
            }
        }

        private void onGetMemberList(INotification notification)
        {
            GameEvent gameEvent = (GameEvent)notification.Body;
            int code = gameEvent.GetCode();
            if (code == 0)
            {
                List<LeagueMemberVO> list = gameEvent.getData<List<LeagueMemberVO>>("list");
                // The total count feeds getMaxPage, which the next OnEndDrag compares against.
                _pagination.setTotalSize(gameEvent.getData<int>("count"));
                // Rows are appended rather than replaced, so the panel grows page by page.
                foreach (LeagueMemberVO member in list)
                {
                    GameObject row = Instantiate(PrefabMember);
                    LeagueMemberItemMediator item = row.GetComponent<LeagueMemberItemMediator>();
                    item.Item = member;
                    item.show();
                    row.transform.SetParent(ContentPanel.transform);
                    row.transform.localScale = Vector2.one;
                }
            }
        }

        private void LoadMemberList()
        {
            RetrieveProxy().listLeagueMember(_pagination.getCurrentPage(), ItemSize);
        }
    }
}
