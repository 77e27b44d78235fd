/*
 * Lists personal messages page by page. Registration requests the first page from the proxy. Each
 * ON_GET_PERSONAL_INFO_LIST reply with code 0 records the total and appends one prefab item per
 * message under ContentPanel. A drag that ends with the scrollbar at 0 advances the pagination and
 * requests that page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using UnityEngine.EventSystems;
using com.avalon.mediator.component;
using com.game.pureMVC;

namespace com.avalon.mediator
{
	public class OfficalMessageExt : AvalonAppMediator, IEndDragHandler
	{
		public GameObject ContentPanel;
		public GameObject Prefab;
		private Pagination _pagination;
		public Scrollbar bar;
		
		public void OnEndDrag(PointerEventData eventData)
		{
			// The comparison with 0 is exact, so a drag that ends anywhere else loads nothing. The
			// page advances before the bound check, and no request is made once getCurrentPage
			// reaches getMaxPage.
			if (bar.value == 0)
			{
				_pagination.nextPage();
				if (_pagination.getCurrentPage() < _pagination.getMaxPage()) 
				{
					LoadMessageList(_pagination.getCurrentPage());
				}
			}
		}
		
		public override void OnRegister ()
		{
			_pagination = new Pagination(PersonalMessagePageSize);
			LoadMessageList (_pagination.getCurrentPage ());
		}
		
		protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
		{
			handlers [AvalonConstants.ON_GET_PERSONAL_INFO_LIST] = onGetPersonalInfoList;
		}
		
		void onGetPersonalInfoList(INotification notification)
		{
			GameEvent ge = (GameEvent)notification.Body;
			if (ge.GetCode () == 0) {
				//列表
				List<PersonalMessageVO> data = ge.getData<List<PersonalMessageVO>> ("list");
				
				//总数
				int totalCount = ge.getData<int> ("totalCount");
				_pagination.setTotalSize(totalCount);

				foreach (PersonalMessageVO message in data) 
				{
					GameObject obj = Instantiate(Prefab);
					
					OfficalMessageItemExt item = obj.GetComponent<OfficalMessageItemExt>();
					obj.transform.SetParent(ContentPanel.transform);
                         
					// SetParent keeps the world transform by default, so the local scale is reset
					// after reparenting.
					obj.transform.localScale = Vector3.one;
					
					item.SetItem(message);
				}
			}
		}
		
		public void LoadMessageList(int page)
		{
			RetrieveProxy().getPersonalInfoList(PersonalMessagePageSize,page);
		}

		/// <summary>
		/// The field initializer runs at construction, so the size is already 50 when OnRegister
		/// builds the Pagination.
		/// </summary>
		private int PersonalMessagePageSize = 50;
	}
}
