/*
 * Displays one store entry. It starts loading the item's skin asset bundle, which shows the skin
 * under Content when done, writes the price with a diamond or coin icon, and wires the buy button.
 * MallItemVO must be assigned before show, since every step reads it.
 */
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.mediator.dialog;
using com.avalon.platform.utils;
using com.avalon.utils;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class StoreItem : AvalonAppMediator
    {
        public Text TxtPrice;
        public GameObject Content;
        public Image diamond;
        public Image coin;
        public Button BtnBuy;
        private MallItemVO m_MallItemVO;

        /// <summary>
        /// Write-only: the value is kept in m_MallItemVO for show, the load callback and the buy
        /// click.
        /// </summary>
        public MallItemVO MallItemVO
        {
            set { m_MallItemVO = value; }
        }

        private void OnloadAssetbundle()
        {
            // Runs as the loader's completion callback, so the skin appears only after the bundle
            // load finishes.
            CommonMediatorMethods.ShowSkin(m_MallItemVO, Content, 0.15f);
        }

        public void show()
        {
            var skinAssetBundleLoader = new SkinAssetBundleLoader(OnloadAssetbundle);
            skinAssetBundleLoader.LoadAssetBundle(m_MallItemVO);


            TxtPrice.text = m_MallItemVO.Price.ToString();
            if (m_MallItemVO.CoinType == 0) //钻石的开关
            {
                diamond.gameObject.SetActive(true);
                coin.gameObject.SetActive(false);
            }
            else
            {
                diamond.gameObject.SetActive(false);
                coin.gameObject.SetActive(true);
            }

            // A zero price only shows a hint; any other price opens the buy dialog with this item.
            BtnBuy.onClick.AddListener(() =>
            {
                if (m_MallItemVO.Price == 0)
                {
                    DialogManager.HintInfo("默认装扮不能购买");
                    return;
                }


                var buyDialog = DialogManager.popupDialog("Prefabs/lobby/store/BuyDialog")
                    .GetComponent<BuyDialogMediator>();
                buyDialog.MallItemVO = m_MallItemVO;
                buyDialog.show();
            });
        }
    }
}
