/*
 * Shows one league in a browse list. show fills the name, description and member count, and loads
 * the league image from its URL or persistent path. It also wires join to apply to the league by
 * Id. LeagueItemVo must be set before show.
 */
using com.avalon.entity;
using com.avalon.utils;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class LeagueListItemMediator : AvalonAppMediator
    {
        public Text TxtName;

        public Text TxtDes;

        public Text TxtCount;

        public Button BtnJoin;
        public RawImage image;
        public LeagueItemVO LeagueItemVo { get; set; }
       
        public void show()
        {
            TxtName.text = LeagueItemVo.LeagueName;
            TxtDes.text = LeagueItemVo.LeagueDesc;
            TxtCount.text = "人数:" + LeagueItemVo.LeagueMemberNum;
            StartCoroutine(ImageLoader.LoadImage(LeagueItemVo.downloadingURL, LeagueItemVo.persistentDataPath, downloadCompleteHandle));
            BtnJoin.onClick.AddListener(OnClickBtnSend);
        }
        private void downloadCompleteHandle(Texture texture)
        {
            image.texture = texture;
            // Alpha goes to 255 only once the texture has loaded.
            CommonMediatorMethods.ChangeImageAlpha(image, 255);
        }
        private void OnClickBtnSend()
        {
            RetrieveProxy().applyLeague(LeagueItemVo.Id);
        }
    }

}
