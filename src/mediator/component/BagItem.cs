/*
 * Shows one owned bag item. Show starts a skin asset bundle load, and its callback places the skin
 * into Content at scale 0.15. Show also prints the expiry date from the item's Date and wires the
 * use button to ask the proxy to equip the item by Id. MallItemVO must be set before Show.
 */
using com.avalon.entity;
using com.avalon.platform.utils;
using com.avalon.utils;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class BagItem : AvalonAppMediator
    {
        public Text TxtExp;
        public GameObject Content;
        private MallItemVO m_mallItemVo;
        public MallItemVO MallItemVO
        {
            set { m_mallItemVo = value; }
                
        }
        private void OnloadAssetbundle()
        {
            CommonMediatorMethods.ShowSkin(m_mallItemVo, Content, 0.15f);
        }

        public Button BtnUse;

        public void Show()
        {
            var downloader = new SkinAssetBundleLoader(OnloadAssetbundle);
            downloader.LoadAssetBundle(m_mallItemVo);
            TxtExp.text = string.Format("有效期:{0}", DateUtils.GetDateTime(m_mallItemVo.Date).ToString("yyyy/MM/dd"));
            BtnUse.onClick.AddListener(() =>
            {
                RetrieveProxy().useAvatar(m_mallItemVo.Id);
            }
                );
        }
    }
}
