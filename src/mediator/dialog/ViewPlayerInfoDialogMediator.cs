/*
 * Shows a player's profile inside a game room, with role tags, friend and gift actions, and
 * moderator actions to move the player out or off a seat. The caller sets Player and then calls
 * show, which fills the basic fields, picks which controls to show from the room state and the
 * viewer's rights, and asks the proxy for user info. A PLAYER_INFO notification fills in the stats
 * and in turn requests social data. ON_LOAD_LIVING_SOCIAL then decides whether the friend button
 * shows. Click handlers re-check room membership before calling the proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.mediator.component;
using com.game.pureMVC;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{
    public class ViewPlayerInfoDialogMediator : AvalonAppMediator
    {
        public List<TagActionItemExt> TagActionItemExts;
        public Button BtnBg;
        public Text TxtUid;
        public Text TxtUsername;
        public Text TxtPlayScore;
        public Text TxtGameCount;
        public Text TxtVGameCount;
        public Text TxtDiamond;
        public Text TxtScore;
        public Button BtnFriend;
        public Button BtnGift;

        public GameObject tags;
        public Button BtnTakeOut;
        public Button BtnTakeSeat;
        public SmallAvatarMediator SmallAvatarMediator;
        public Button BtnClose;
        public Image maleImage;
        public Image femaleImage;

        public Player Player { get; set; }


        public override void OnRegister()
        {
            BtnBg.onClick.AddListener(() =>
            {
                close();
            });

            BtnClose.onClick.AddListener(() =>
            {
                close();
            });

            BtnTakeOut.onClick.AddListener(() =>
            {
                Room room = App.getRoom(getAppId());
                // This re-checks that the player is still in the room. If not, a hint is shown and
                // the dialog closes without sending a request.
                if (room.findPlayer(Player.Id) == null)
                {
                    DialogManager.HintInfo("玩家已不在房间");
                    close();
                    return;
                }

                RetrieveProxy().TakeOut(Player.Id);
                close();
            });

            BtnTakeSeat.onClick.AddListener(() =>
            {
                Room room = App.getRoom(getAppId());
                if (room.findPlayer(Player.Id) == null)
                {
                    DialogManager.HintInfo("玩家已不在房间");
                    close();
                    return;
                }

                // A negative Index means the player holds no seat, so there is nothing to take.
                // TakeSeat is given the seat index, not the player Id.
                if (Player.Index < 0)
                {
                    DialogManager.HintInfo("玩家已在树上");
                    close();
                    return;
                }

                RetrieveProxy().TakeSeat(Player.Index);
                close();
            });

            BtnFriend.onClick.AddListener(OnClickBtnFriend);
            BtnGift.onClick.AddListener(OnClickGift);
        }

        public void show()
        {
            TxtUid.text = Player.Id.ToString();
            TxtUsername.text = Player.Nickname;

            // The eight tags are bound in this fixed order, so the list needs at least eight
            // items.
            TagActionItemExts[0].Tag = Role.LOYAL;
            TagActionItemExts[1].Tag = Role.MERLIN;
            TagActionItemExts[2].Tag = Role.PERCIVAL;
            TagActionItemExts[3].Tag = Role.MORGANA;
            TagActionItemExts[4].Tag = Role.ASSASSIN;
            TagActionItemExts[5].Tag = Role.MORDRED;
            TagActionItemExts[6].Tag = Role.OBERON;
            TagActionItemExts[7].Tag = Role.HENCHMEN;

            // Sex 0 shows the female image; any other value shows the male one.
            if (Player.Sex==0)
            {
                maleImage.gameObject.SetActive(false);
                femaleImage.gameObject.SetActive(true);
            }else
            {
                maleImage.gameObject.SetActive(true);
                femaleImage.gameObject.SetActive(false);
            }

            foreach (TagActionItemExt tagItem in TagActionItemExts)
                tagItem.Player = Player;

            SmallAvatarMediator.loadHeadImageWithCache(false, Player);

            // Each tag is selected if its role equals Player.Tag and cleared otherwise.
            foreach (TagActionItemExt tagItem in TagActionItemExts)
            {
                if (tagItem.Tag == Player.Tag)
                {
                    tagItem.select(true);
                }
                else
                {
                    tagItem.select(false);
                }
            }

            Room room = App.getRoom(getAppId());
            int roomState = room.GetState().Id();
            // The net effect of this block and the next is that tags are hidden only for state 0.
            // For example, state 1 is hidden here and shown again below, and state 5 is shown here
            // and left alone below.
            if (roomState == 0 || roomState == 1 || roomState == 6)
            {
                tags.gameObject.SetActive(false);
            }
            else
            {
                tags.gameObject.SetActive(true);
            }

            if ((roomState >= 1 && roomState <= 4) || (roomState >= 6 && roomState <= 8))
            {
                tags.gameObject.SetActive(true);
            }

            Account acc = App.getAccount(getAppId());
            // Move-out rights need the target to be in state 0 and not to be the viewer. In the
            // viewer's own club room (club id above 0), the viewer needs level4 or higher;
            // elsewhere the viewer needs manager 1 or more. The seat button also needs the target
            // to hold a seat, meaning Index 0 or more.
            if (Player.GetState().Id() == 0 && acc.Id != Player.Id)
            {
                if (room.League == acc.LeagueId && acc.LeagueId > 0)
                {
                    if (acc.leagueLevel >= LeagueLevel.level4)
                    {
                        BtnTakeOut.gameObject.SetActive(true);
                        if (Player.Index > -1)
                        {
                            BtnTakeSeat.gameObject.SetActive(true);
                        }
                    }
                }else if (acc.manager >= 1)
                {
                    BtnTakeOut.gameObject.SetActive(true);

                    if (Player.Index > -1)
                    {
                        BtnTakeSeat.gameObject.SetActive(true);
                    }
                }
            }

            // In room state 0 the seat button can also appear without the rights above. For a
            // ready target it needs club level4 or higher in the club's own room; for a target who
            // is not ready, any ready viewer other than the target gets it.
            if (room.GetState().Id() == 0) {
                if (Player.getReady())
                {
                    if (room.League == acc.LeagueId && acc.LeagueId > 0
                        && acc.leagueLevel >= LeagueLevel.level4 && acc.Id != Player.Id)
                    {
                        BtnTakeSeat.gameObject.SetActive(true);
                    }
                }else
                {
                    if (acc.getReady() && acc.Id != Player.Id)
                    {
                        BtnTakeSeat.gameObject.SetActive(true);
                    }
                }
            }

            RetrieveProxy().loadUserInfo(Player.Id);
        }

        protected override void registerNotificationHandler(Dictionary<String, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.PLAYER_INFO] = OnGetPlayerInfo;
            handlers[AvalonConstants.ON_LOAD_LIVING_SOCIAL] = OnGetLivingSocial;
        }

        private void OnGetLivingSocial(PureMVC.Interfaces.INotification notification)
        {
            GameEvent ge = notification.Body as GameEvent;
            bool areCP = ge.getData<bool>("areCP");
            bool areFriend = ge.getData<bool>("areFriend");
            Account acc = App.getAccount(getAppId());

            // Friends never see the button. For non-friends it is shown only when viewing someone
            // else; otherwise it is left as it was.
            if (areFriend)
            {
                BtnFriend.gameObject.SetActive(false);
            }else
            {
                if (Player.Id != acc.Id)
                {
                    BtnFriend.gameObject.SetActive(true);
                }
            }
        }

        private void OnGetPlayerInfo(PureMVC.Interfaces.INotification notification)
        {
            Player player = notification.Body as Player;
            Player.copyFrom(player);

            Account acc = App.getAccount(getAppId());

            TxtPlayScore.text = Player.playscore.ToString();
            TxtGameCount.text = Player.totalGames.ToString();
            TxtVGameCount.text = Player.victoryGames.ToString();
            TxtScore.text = Player.Score.ToString();

            // Viewing yourself shows your diamonds and hides the gift button. Anyone else shows
            // dashes and can be sent a gift.
            if (Player.Id==acc.Id)
            {
                TxtDiamond.text = Player.Diamonds.ToString();
                BtnGift.gameObject.SetActive(false);
            }else
            {
                TxtDiamond.text = "--";
                BtnGift.gameObject.SetActive(true);
            }

            // Social data is requested for every player here, including the viewer's own profile.
            RetrieveProxy().loadPlayerSocial(Player.Id);
        }

        private void OnClickGift()
        {

            // Opens the gift dialog for the same Player object and shows it, then closes this
            // dialog.
            GameObject dialog =DialogManager.popupDialog("Prefabs/room/giftDialog");
            GiftDialogMediator giftDialog = dialog.GetComponent<GiftDialogMediator>();
            giftDialog.Player = Player;

            giftDialog.show();

            close();
        }

        private void OnClickBtnFriend()
        {
            RetrieveProxy().sendFriendshipReqeust(Player.Id);
        }

        private void close()
        {
            DialogManager.removeDialog(gameObject);
        }
    }
}
