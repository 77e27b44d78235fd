/*
 * Fills one seat on the end-of-game score board from PlayerItem. It shows the one-based index, the
 * nickname, a highlighted name plate for the signed-in account, killed and mvp markers, a role
 * badge with a one-character label, and the small avatar. Callers set PlayerItem, and Index when
 * needed, then call show.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.proxy;
using com.avalon.utils;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class ScoreBoarderSeat : AvalonAppMediator
    {
        public Image mvp;
        public Text TxtNickname;
        public Image ImgNickname;
        public SmallAvatarMediator SmallAvatarMediator;
        public Text TxtIndex;
        public Image ImgRole;
        public Text RoleName;
        public Image outFlag;
        public PlayerItem PlayerItem { set; get; }
        /// <summary>
        /// Write-only: it writes value plus one straight into TxtIndex, so seat 0 reads as 1.
        /// Nothing is stored.
        /// </summary>
        public int Index
        {
            set { TxtIndex.text = (value + 1).ToString(); }
        }


        public void show()
        {
            Account account = App.getAccount(getAppId());

            // Only the seat whose player id equals the current account's id swaps the name plate
            // sprite. Other seats keep the prefab's sprite.
            if (PlayerItem.Player == account.Id)
            {
                ImgNickname.sprite = Resources.Load<Sprite>("Images/游戏房间/自己名字");
            }

            // The killed and mvp markers are only ever switched on here, never off, so their
            // hidden state must come from the prefab.
            if (PlayerItem.killed)
            {
                outFlag.gameObject.SetActive(true);
            }
            if (PlayerItem.mvp)
            {
                mvp.gameObject.SetActive(true);
            }

            TxtNickname.text = PlayerItem.Nickname;

            // The badge is shown before the switch. A role outside the eight cases keeps it
            // visible with its existing sprite and label.
            ImgRole.gameObject.SetActive(true);
            switch ((Role)PlayerItem.Role)
            {
                // LOYAL, MERLIN and PERCIVAL share one badge background, and the five remaining
                // cases share the other. Within each group only the label character differs.
                case Role.LOYAL:
                    ImgRole.sprite = Resources.Load<Sprite>("Images/游戏房间/正派标志底");
                    RoleName.text = ("忠");
                    break;
                case Role.MERLIN:
                    ImgRole.sprite = Resources.Load<Sprite>("Images/游戏房间/正派标志底");
                    RoleName.text = ("梅");
                    break;
                case Role.PERCIVAL:
                    ImgRole.sprite = Resources.Load<Sprite>("Images/游戏房间/正派标志底");
                    RoleName.text = "派";
                    break;
                case Role.OBERON:
                    ImgRole.sprite = Resources.Load<Sprite>("Images/游戏房间/反派标志底");
                    RoleName.text = ("奥");
                    break;
                case Role.MORDRED:
                    ImgRole.sprite = Resources.Load<Sprite>("Images/游戏房间/反派标志底");
                    RoleName.text = ("德");
                    break;
                case Role.MORGANA:
                    ImgRole.sprite = Resources.Load<Sprite>("Images/游戏房间/反派标志底");
                    RoleName.text =
                        ("莫");
                    break;
                case Role.ASSASSIN:
                    ImgRole.sprite = Resources.Load<Sprite>("Images/游戏房间/反派标志底");
                    RoleName.text = ("刺");
                    break;
                case Role.HENCHMEN:
                    ImgRole.sprite =
                        Resources.Load<Sprite>("Images/游戏房间/反派标志底");
                    RoleName.text = ("爪");
                    break;
            }


            // Loads with small set to true, using a Player built on the fly from PlayerItem.
            SmallAvatarMediator.loadHeadImageWithCache(true, Player);
        }

        /// <summary>
        /// Creates a new Player on each read, with only Id and Head copied from PlayerItem.
        /// </summary>
        public Player Player
        {
            get
            {
                return new Player
                {
                    Id = PlayerItem.Player,
                    Head = PlayerItem.Head
                };
            }
        }
    }
}
