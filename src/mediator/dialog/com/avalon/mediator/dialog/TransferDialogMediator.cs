/*
 * Dialog for sending coins to a player and browsing that player's transfer history. OnRegister
 * wires the buttons and requests the first history page. loadItemList asks AvalonProxy for a page
 * of 30 for the current playerId. The answer arrives as the ON_GET_TRANSFORM_HISTORY_LIST
 * notification, whose rows are appended under Grid. Dragging to the scroll end fetches further
 * pages, and an ON_TRANSFORM notification reruns the lookup so the list refreshes.
 */
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.proxy;
using com.avalon.utils;
using com.game.pureMVC;
using com.werewolf.werewolfext.gameLobbyScene.Charging;
using DG.Tweening;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WebSocketSharp;

namespace com.avalon.mediator.dialog.com.avalon.mediator.dialog
{
    public class TransferDialogMediator : AvalonAppMediator, IEndDragHandler
    {
        public Button CloseButton;
        public Button BGButton;
        public Button queryButton;
        public Button commitButton;
        public InputField IFPlayer;
        public InputField IFCoin;
        public GameObject TransformPrefab;
        public Scrollbar bar;
        public GameObject Grid;
        public GameObject dialog;

        private Pagination _pagination;
        /// <summary>
        /// This stays 0 until a valid id is queried, so the first request made in OnRegister uses
        /// id 0.
        /// </summary>
        private int playerId;

        // Use this for initialization
        public override void OnRegister()
        {
            commitButton.onClick.AddListener(commit);
            queryButton.onClick.AddListener(checkPlayerHistory);
            CloseButton.onClick.AddListener(onCloseButtonClick);
            BGButton.onClick.AddListener(onCloseButtonClick);
            _pagination = new Pagination(AvalonConstants.CostumeListPageSize);
            loadItemList(_pagination.getCurrentPage());

        }

        private void checkPlayerHistory()
        {
            if (IFPlayer.text.IsNullOrEmpty())
            {
                return;
            }
            // A zero, negative or unreadable id clears the field and leaves the history already
            // shown untouched.
            int id;
            if (!int.TryParse(IFPlayer.text, out id) || id <= 0)
            {
                IFPlayer.text = "";
                return;
            }

            playerId = id;
            // Old rows are removed and the pagination is rebuilt, so a new lookup starts from the
            // first page instead of appending to the previous player's list.
            CommonMediatorMethods.DeleteAllChildren(Grid);


            _pagination = new Pagination(AvalonConstants.CostumeListPageSize);
            loadItemList(_pagination.getCurrentPage());
        }

        private void commit()
        {
            if (IFCoin.text.IsNullOrEmpty())
            {
                return;
            }
            int coin;
            if (!int.TryParse(IFCoin.text, out coin) || coin <= 0)
            {
                return;
            }

            // Both the amount and the target id must be positive numbers before anything is sent. An
            // empty or unreadable field aborts quietly with no hint.
            if (IFPlayer.text.IsNullOrEmpty())
            {
                return;
            }
            int player;
            if (!int.TryParse(IFPlayer.text, out player) || player <= 0)
            {
                return;
            }
            (FacadeInstance.RetrieveProxy(typeof (AvalonProxy).ToString()) as AvalonProxy).transform(player, coin);
        }

    
        private void onCloseButtonClick()
        {
            DialogManager.removeDialog(dialog);
        }

        protected override void registerNotificationHandler(
            Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.ON_GET_TRANSFORM_HISTORY_LIST] = onGetTransformHistory;
            handlers[AvalonConstants.ON_TRANSFORM] = OnTransform;
        }

        void IEndDragHandler.OnEndDrag(PointerEventData eventData)
        {
            // A value of 0 means the scrollbar sits at one end of its range. The page counter
            // advances first, and a load is sent only while the new page is below getMaxPage.
            if (bar.value == 0)
            {
                _pagination.nextPage();
                if (_pagination.getCurrentPage() < _pagination.getMaxPage())
                {
                    loadItemList(_pagination.getCurrentPage());
                }
            }
        }

        private void OnTransform(INotification notification)
        {
            // Rerunning the lookup reads IFPlayer again, so after a transfer the history for the
            // id in the field is reloaded from page one. An invalid field leaves the list as it
            // is.
            checkPlayerHistory();
        }


        private void onGetTransformHistory(INotification notification)
        {
            var body = notification.Body as GameEvent;
            var totalCount = body.getData<int>("totalCount");
            // The total count from the reply feeds the pagination, so getMaxPage limits later drag
            // loads.
            _pagination.setTotalSize(totalCount);

            var list = body.getData<List<TransformVO>>("list");
            foreach (var item in list)
            {
                var obj = Instantiate(TransformPrefab);
                obj.GetComponent<ChansformItemExt>().setVO(item);
                obj.transform.SetParent(Grid.transform);
                // SetParent keeps world scale by default, so the local scale is reset to one to
                // fit the grid.
                obj.transform.localScale = Vector2.one;
            }
        }

        private void loadItemList(int page)
        {
            (FacadeInstance.RetrieveProxy(typeof (AvalonProxy).ToString()) as AvalonProxy).transformHistory(playerId, page,
                30);
        }
    }
}
