/*
 * A lazily created shared list of store items keyed by Id.
 */
using System.Collections.Generic;

namespace com.avalon.entity
{
	public class StoreItemListCtrl
	{

		private static StoreItemListCtrl _instance;

		private List<MallItemVO> _itemList;

		private StoreItemListCtrl()
		{
			_itemList = new List<MallItemVO>();
		}

		public static StoreItemListCtrl GetInstance()
		{
			return _instance ?? (_instance = new StoreItemListCtrl());
		}

		/// <summary>
		/// When an item with the same Id exists, only its price, target version, coin type and file
		/// name are overwritten in place, so references held elsewhere see the new values and other
		/// fields keep their old ones.
		/// </summary>
		public void AddItem(MallItemVO item)
		{
			MallItemVO itemVO = _itemList.Find(t => t.Id == item.Id);
			if (itemVO == null)
			{
				_itemList.Add(item);
				return;
			}
			itemVO.Price = item.Price;
			itemVO.TargetVersionNum = item.TargetVersionNum;
			itemVO.CoinType = item.CoinType;
			itemVO.FileName = item.FileName;
		}

		public List<MallItemVO> GetItemList()
		{
			return _itemList;
		}

		public MallItemVO GetItem(int itemId)
		{
			return _itemList.Find(t => t.Id == itemId);
		}

	}
}
