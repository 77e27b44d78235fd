/*
 * Shows the five mission flags of the current room, and a banner in their place outside play.
 * OnRegister gathers the flag images, frames and texts into parallel five-slot lists indexed by
 * mission. It then wires the record and share buttons and calls updateView, which runs again when
 * the app pauses or resumes. Game-state notifications redraw parts of the bar: initMission resets
 * slots to the team sizes for the player count, updateMission paints each mission's result, and
 * showCurrentMission frames the newest mission. All data is read fresh from the room App.getRoom
 * returns for this mediator's app id.
 */
using System;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;
using com.avalon.messageHandler;
using com.avalon.utils;
using System.Collections.Generic;
using com.avalon.platform.utils;
using com.avalon.proxy;
using com.game.pureMVC;

namespace com.avalon.mediator
{
    /// <summary>
    /// 任务信息面板
    /// </summary>
    public class MissionInfoMediator: AvalonAppMediator
    {
        public Image flag1;
        public Image flag2;
        public Image flag3;
        public Image flag4;
        public Image flag5;

        public Image flagFrame1;
        public Image flagFrame2;
        public Image flagFrame3;
        public Image flagFrame4;
        public Image flagFrame5;


        public Text TxtFlag1;
        public Text TxtFlag2;
        public Text TxtFlag3;
        public Text TxtFlag4;
        public Text TxtFlag5;

        public Button _recordButton;
        public GameObject MissionBar;
        public GameObject BannerBar;

        //分享到微信
        public Button BtnQQShared;
        public Button BtnWXShared;
        //国旗
        //flag 
        private List <Image >flags;

        /// <summary>
        /// flags, flagFrames and TxtFlags share one index, where slot i is mission i+1. They are
        /// filled only in OnRegister, which must have run before any handler touches them.
        /// </summary>
        private List <Image >flagFrames;
        private List<Text > TxtFlags;
        //切换按钮
        public Toggle ToggleShared;


        public override void OnRegister()
        {
            flags = new List <Image > ();
            flags.Add(flag1);
            flags.Add(flag2);
            flags.Add(flag3);
            flags.Add(flag4);
            flags.Add(flag5);

            TxtFlags = new List<Text >();
            TxtFlags.Add(TxtFlag1);
            TxtFlags.Add(TxtFlag2);
            TxtFlags.Add(TxtFlag3);
            TxtFlags.Add(TxtFlag4);
            TxtFlags.Add(TxtFlag5);

            flagFrames = new List <Image >();
            flagFrames.Add(flagFrame1);
            flagFrames.Add(flagFrame2);
            flagFrames.Add(flagFrame3);
            flagFrames.Add(flagFrame4);
            flagFrames.Add(flagFrame5);

            _recordButton.onClick.AddListener(Record);

            ToggleShared.onValueChanged.AddListener(OnClickShared);
            BtnWXShared.onClick.AddListener(OnClickShareToWeChat);
            BtnQQShared.onClick.AddListener(OnClickShareToQQ);

            // The share buttons start in step with the toggle's initial value, and OnClickShared
            // keeps them in step afterwards.
            BtnQQShared.gameObject.SetActive(ToggleShared.isOn);
            BtnWXShared.gameObject.SetActive(ToggleShared.isOn);
            updateView();
        }


        private void OnClickShared(bool value)
        {
            BtnQQShared.gameObject.SetActive(value);
            BtnWXShared.gameObject.SetActive(value);
        }

        /// <summary>
        /// Builds the title from message mes1033, filled with the nickname and room name, and the
        /// description from mes1034. The link comes from Config.SHARED_TO_WX_PAGE_URL, with the
        /// room id as {0} and the account id as {1}, so QQ shares use that same link format.
        /// OnClickShareToWeChat differs only in the final platform call.
        /// </summary>
        void OnClickShareToQQ()
        {
            Account account = App.getAccount(getAppId());
            Room room = App.getRoom(getAppId());

            String title = MessageUtils.Instance().getMessage("mes1033", new string[] { account.Nickname, room.Name });
            string description = MessageUtils.Instance().getMessage("mes1034");
            string url = String.Format(Config.SHARED_TO_WX_PAGE_URL, room.Id.ToString(), account.Id.ToString());
            Debug.Log("url:" + url);
            PlatFormCallUtils.getInstance().SharedToQQ(title, description, url);
         }

        void OnClickShareToWeChat()
        {
            Account account = App.getAccount(getAppId());
            Room room = App.getRoom(getAppId());

            String title = MessageUtils.Instance().getMessage("mes1033", new string[] { account.Nickname, room.Name });
            string description = MessageUtils.Instance().getMessage("mes1034");
            string url = String.Format(Config.SHARED_TO_WX_PAGE_URL, room.Id.ToString(), account.Id.ToString());
            Debug.Log("url:" + url);
            PlatFormCallUtils.getInstance().SharedToWx(title, description, url);
        }

        protected override void registerNotificationHandler(Dictionary <string, com.game.pureMVC.BaseMediator.handler > handlers)
        {
            handlers[AvalonConstants.GAME_PREPARED] = onGamePrepared;
            handlers[AvalonConstants.NEW_MISSION] = onNewMission;
            handlers[AvalonConstants.STOP_EXPEDTION] = onStopExpedtion;
            handlers[AvalonConstants.STOP_MVP_VOTE] = onStopMvpVote;
            handlers[AvalonConstants.FAIRY_CHECK_STOP] = onStopCheck;
        }

        /// <summary>
        /// Unity calls this both when the app pauses and when it resumes, and each call rebuilds
        /// the bar from the room's current state.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {            
            updateView();
        }

        /// <summary>
        /// State ids 1 to 8 show the mission bar and rebuild it in order: reset the slots, paint
        /// the results, then frame the newest mission. The order matters because initMission hides
        /// every frame before updateMission and showCurrentMission turn frames back on. Any other
        /// id, including 0, shows the banner instead.
        /// </summary>
        void updateView()
        {
            Room room = App.getRoom(getAppId());
            int stateId = room.GetState().Id();
            switch (stateId)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                    MissionBar.SetActive(true);
                    BannerBar.SetActive(false);
                    initMission();
                    updateMission();
                    showCurrentMission();
                    break;
                default:
                    MissionBar.SetActive(false);
                    BannerBar.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// The banner replaces the mission bar until GAME_PREPARED or a state 1 to 8 in updateView
        /// shows the bar again.
        /// </summary>
        void onStopMvpVote(INotification notification)
        {
            MissionBar.SetActive(false);
            BannerBar.SetActive(true);
        }

        /// <summary>
        /// Only resets the slots; results and the current-mission frame come later from the other
        /// mission notifications.
        /// </summary>
        void onGamePrepared(INotification notification)
        {
            MissionBar.SetActive(true);
            BannerBar.SetActive(false);
            initMission();
        }

        void Record()
        {
            //道具
            DialogManager.popupDialog("Prefabs/dialog/recordDialog");

        }

        void onStopExpedtion(INotification notification)
        {
            updateMission();
        }

        void onStopCheck(INotification notification)
        {
            updateMission();
        }

        void onNewMission(INotification notification)
        {
            showCurrentMission();
        }

        /// <summary>
        /// Looks up the per-mission team sizes for the present player count in Config.MemberCount;
        /// a count with no entry leaves the slots untouched. The list may hold at most five entries
        /// to fit the slot lists.
        /// </summary>
        void initMission()
        {
            Room room = App.getRoom(getAppId());
            int playerCount = room.getPresents().Count;
            List <int> teamSizes = new List <int> ();
            if (!Config.MemberCount.TryGetValue(playerCount, out teamSizes))
            {
                return;
            }
            else
            {
                for (int i = 0; i < teamSizes.Count; i++)
                {
                    // With seven or more players the fourth mission (index 3) gets a '#' after its
                    // size, e.g. a size of 4 shows as "4#"; every other slot shows the plain
                    // number.
                    if (playerCount >= 7 && i == 3)
                    {
                        TxtFlags[i].text = string.Format("{0}#", teamSizes[i]);
                    }
                    else
                    {
                        TxtFlags[i].text = string.Format("{0}", teamSizes[i]);

                    }

                    // Every listed slot gets the same sprite the PENDING case uses in
                    // updateMission and has its frame hidden.
                    flags[i].sprite = Resources.Load<Sprite>("Images/游戏房间/未出征旗子");
                    flagFrames[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// A mission count of n frames slot n-1, e.g. with 3 missions the third flag is framed.
        /// Earlier frames are not turned off here, and a count of 0 frames nothing.
        /// </summary>
        void showCurrentMission()
        {
            Room room = App.getRoom(getAppId());
            if (room.missionCount() > 0)
            {
                flagFrames[room.missionCount() - 1].gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Walks missions 0 to missionCount-1. PENDING sets the idle sprite and shows the frame;
        /// RED and BLUE each load their own sprite and hide the frame. Any other result leaves the
        /// slot as it was, and slots past the mission count are not touched.
        /// </summary>
        void updateMission()
        {
            Room room = App.getRoom(getAppId());
            int n = room.missionCount();
            for (int i = 0; i < n; i++)
            {
                Mission mission = room.getMission(i);
                switch (mission.Result)
                {
                    case GameResult.PENDING:
                        this.flags[i].sprite = Resources.Load<Sprite>("Images/游戏房间/未出征旗子");
                        this.flagFrames[i].gameObject.SetActive(true);
                        break;
                    case GameResult.RED:
                        this.flags[i].sprite = Resources.Load<Sprite>("Images/游戏房间/出征失败旗帜");
                        this.flagFrames[i].gameObject.SetActive(false);
                        break;
                    case GameResult.BLUE:
                        this.flags[i].sprite = Resources.Load<Sprite>("Images/游戏房间/出征成功旗子");
                        this.flagFrames[i].gameObject.SetActive(false);
                        break;
                }
            }
        }
    }
}
