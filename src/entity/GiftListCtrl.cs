/*
 * Lazily created singleton that keeps one shared list of GiftVO entries, one per Id. AddGift
 * inserts unknown ids and otherwise copies the new values onto the stored object, so references
 * already handed out see the update.
 */
using System.Collections.Generic;

namespace com.avalon.entity
{
    public class GiftListCtrl
    {
        private static GiftListCtrl _instance;
        List<GiftVO> _giftList;
        private GiftListCtrl() {
            _giftList = new List<GiftVO>();
        }
        public static GiftListCtrl GetInstance() {
            if (_instance==null) {
                _instance = new GiftListCtrl();
            }
            return _instance;
        }
        public void AddGift(GiftVO gift) {
            var findGift = _giftList.Find(t => t.Id == gift.Id);
            if (findGift==null) {
                _giftList.Add(gift);
            }
            else
            {
                // Only these five properties are refreshed; Type, FileName, the texture and the
                // version fields keep the values of the entry first added.
                findGift.Name = gift.Name;
                findGift.Prize = gift.Prize;
                findGift.Cost = gift.Cost;
                findGift.Charm = gift.Charm;
                findGift.Validate = gift.Validate;
            }
        }
        public List<GiftVO> GetGiftList() {
            return _giftList;
        }
        public GiftVO GetGift(int GiftId) {
            return _giftList.Find(t => t.Id == GiftId);
        }
    }
}
