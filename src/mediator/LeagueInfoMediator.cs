/*
 * Drives the panel for the account's own league: its details, its room list and, for a level5
 * member, editing of the name, description and icon. OnRegister asks the proxy for the league
 * details. The reply arrives as a notification that fills the text fields, starts the icon
 * download and adds one row per room. A new icon comes from the platform photo call, goes through
 * the photo editor dialog and lands in LeagueIcon. Saving encodes whatever texture LeagueIcon
 * holds as a base64 PNG and sends it with the name and description.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.mediator.component;
using com.avalon.mediator.dialog;
using com.avalon.platform.utils;
using com.avalon.utils;
using com.game.pureMVC;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;
using WebSocketSharp;

namespace com.avalon.mediator
{
    public class LeagueInfoMediator : AvalonAppMediator
    {
        public GameObject RoomList;
        public Button MemberListButton;
        public Button RequestListButton;
        public InputField IFName;
        public InputField IFDes;
        public Text TxtRank;
        public Text TxtCreatetime;
        public Text TxtMemberCount;
        public Text TxtMyPower;
        public Text TxtShili;
        public Button SaveButton;
        public RawImage LeagueIcon;
        public Button BtnIcon;
        public Button BtnCreateRoom;
        public Button QuitBtn;


        /// <summary>
        /// Level5 is the only level that gets the save and create-room buttons, editable fields and
        /// an icon click handler. For any other level BtnIcon gets no listener, so clicking it does
        /// nothing.
        /// </summary>
        public override void OnRegister()
        {
            MemberListButton.onClick.AddListener(delegate
            {
                DialogManager.popupDialog("Prefabs/lobby/League/MemberListDialog");
            });

            RequestListButton.onClick.AddListener(delegate
            {
                DialogManager.popupDialog("Prefabs/lobby/League/RequestListDialog");
            });

            SaveButton.onClick.AddListener(UpdateLeagueInfo);
            BtnCreateRoom.onClick.AddListener(OnClickBtnCreate);
            QuitBtn.onClick.AddListener(OnClickQuitBtn);

            // The load request goes out before the widgets are set up. The details arrive later
            // through OnLoadLeagueInfo, so nothing below depends on them.
            var acc = App.getAccount(getAppId());
            RetrieveProxy().LoadLeagueInfo(acc.LeagueId);
            if (acc.leagueLevel == LeagueLevel.level5)
            {
                SaveButton.gameObject.SetActive(true);
                BtnCreateRoom.gameObject.SetActive(true);
                IFName.interactable = true;
                IFDes.interactable = true;
                BtnIcon.onClick.AddListener(OnClickBtnIcon);
            }
            else
            {
                SaveButton.gameObject.SetActive(false);
                BtnCreateRoom.gameObject.SetActive(false);
                IFName.interactable = false;
                IFDes.interactable = false;
            }
        }

        private void OnClickQuitBtn()
        {
            var acc = App.getAccount(getAppId());
            // Only a level5 member must confirm, because the dialog's message warns that the
            // chairman leaving dissolves the league. Any other member quits at once with no
            // dialog.
            if (acc.leagueLevel == LeagueLevel.level5)
            {
                var confirmDialog = DialogManager.popupDialog("Prefabs/dialog/ConfirmDialog")
                    .GetComponent<ConfirmDialogMediator>();
                confirmDialog.Msg = "主席退出公会，将解散公会";
                // Declining the dialog (value false) sends nothing and leaves the membership
                // unchanged.
                confirmDialog.Callack = delegate(bool value)
                {
                    if (value)
                    {
                        RetrieveProxy().quitLeague();
                    }
                };
                confirmDialog.show();
            }
            else
            {
                RetrieveProxy().quitLeague();
            }
        }

        private void OnClickBtnCreate()
        {
            DialogManager.popupDialog("Prefabs/lobby/League/CreateLeagueRoomDialog");
        }

        private void OnClickBtnIcon()
        {
            // The picked image is not returned here. It arrives later as an ON_CALL_READ_PHOTO
            // notification, which OnLoadImage handles.
            PlatFormCallUtils.getInstance().TakePhoto();
        }

        /// <summary>
        /// Hands the photo to the editor dialog. LeagueIcon changes only when the editor calls
        /// back, and the server sees the change only after the save button is pressed.
        /// </summary>
        private void OnLoadImage(INotification notification)
        {
            var texture2D = notification.Body as Texture2D;
            var editor = DialogManager.popupDialog("Prefabs/lobby/League/EditPhoto").GetComponent<EditPhotoExt>();
            editor.setTexture(texture2D);
            editor.callback = callback;
        }

        private void callback(Texture2D texture2D)
        {
            LeagueIcon.texture = texture2D;
        }

        /// <summary>
        /// Only empty text is rejected here. The name is checked before the description, so when
        /// both are empty only the name hint shows.
        /// </summary>
        private void UpdateLeagueInfo()
        {
            if (IFName.text.IsNullOrEmpty())
            {
                DialogManager.HintInfo("公会名称必须在1-5个字符");
                return;
            }

            if (IFDes.text.IsNullOrEmpty())
            {
                DialogManager.HintInfo("公会描述必须在1-30个字符");
                return;
            }

            StartCoroutine(pngCapture());
        }

        /// <summary>
        /// Runs as a coroutine so the PNG is read after WaitForEndOfFrame, at the end of the
        /// current frame once rendering has finished.
        /// </summary>
        IEnumerator pngCapture()
        {
            yield return new WaitForEndOfFrame();


            var width = LeagueIcon.texture.width;
            var height = LeagueIcon.texture.height;
            // The texture is passed with its own current width and height.
            TextureUtility.ScalePoint(LeagueIcon.texture as Texture2D, width, height);
            // The explicit cast needs LeagueIcon's texture, whether it came from the editor
            // callback or the download, to be a Texture2D. EncodeToPNG also needs that texture to
            // be readable.
            var imageBase64 = Convert.ToBase64String(ImageConversion.EncodeToPNG((Texture2D)LeagueIcon.texture));
            RetrieveProxy().updateLeagueInfo(IFDes.text, IFName.text, imageBase64);
        }


        /// <summary>
        /// Three notifications reach this mediator: the detail reply, the photo result and a newly
        /// created league room.
        /// </summary>
        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
            handlers[AvalonConstants.ON_LOAD_LEAGUE_DETAIL_INFO] = OnLoadLeagueInfo;
            handlers[AvalonConstants.ON_CALL_READ_PHOTO] = OnLoadImage;
            handlers[AvalonConstants.CREATE_LEAGUE_ROOM] = OnCreateLeagueRoom;
        }

        /// <summary>
        /// Adds a single row for a room created while the panel is open, using the same row builder
        /// as the initial load.
        /// </summary>
        private void OnCreateLeagueRoom(INotification notification)
        {
            var roomItem = notification.Body as RoomItem;
            createRoom(roomItem);
        }

        /// <summary>
        /// Expects the body to be a GameEvent carrying the keys read below. "rooms" must be a
        /// non-null list, or the foreach throws.
        /// </summary>
        private void OnLoadLeagueInfo(INotification notification)
        {
            var result = notification.Body as GameEvent;
            var leaderId = result.getData<string>("founder");
            var memberCount = result.getData<int>("memberCount");
            var rank = result.getData<int>("rank");
            var leaguename = result.getData<string>("LeagueName");
            var des = result.getData<string>("des");
            var createTime = result.getData<long>("createTime");
            var shili = result.getData<int>("shili");
            var imageName = result.getData<string>("image");
            IFName.text = leaguename;
            TxtRank.text = rank.ToString();
            TxtMemberCount.text = memberCount.ToString();
            // DateUtils turns createTime into a DateTime, which is shown as year/month/day
            // hour:minute.
            TxtCreatetime.text = "创建时间:" + DateUtils.GetDateTime(createTime).ToString("yyyy/MM/dd HH:mm");
            var acc = App.getAccount(getAppId());
            // The power label comes from the local account's league level, not from the reply.
            TxtMyPower.text = Config.LeagueLevelName[acc.leagueLevel];
            TxtShili.text = "总积分:" + shili+"(每日凌晨6点刷新)";
            IFDes.text = des;
            // For example, imageName "abc" gives the URL LeagueImg + "/abc.png". The local file is
            // persistentDataPath plus "abc.png", joined with a backslash on the Windows player and
            // a forward slash elsewhere.
            var url = Config.LeagueImg + "/" + imageName + ".png";
            string path;
            if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                path = Config.persistentDataPath + "\\" + imageName + ".png";
            }
            else
            {
                path = Config.persistentDataPath + "/" + imageName + ".png";
            }

            StartCoroutine(ImageLoader.LoadImage(url, path, this.downloadCompleteHandle));
            var roomItems = result.getData<List<RoomItem>>("rooms");
            // Rows are appended to RoomList as they come; this handler removes no rows already
            // there.
            foreach (var roomItem in roomItems)
            {
                createRoom(roomItem);
            }
        }

        /// <summary>
        /// ImageLoader calls this once the image is ready. This is the only place the icon's alpha
        /// is set to 0xff, after a texture is in place.
        /// </summary>
        void downloadCompleteHandle(Texture texture)
        {
            LeagueIcon.texture = texture;
            CommonMediatorMethods.ChangeImageAlpha(LeagueIcon, 0xff);
        }

        private void createRoom(RoomItem roomItem)
        {
            var go =
                MonoBehaviour.Instantiate(Resources.Load("Prefabs/lobby/League/LeagueRoomItem")) as GameObject;
            var item = go.GetComponent<LeagueRoomItem>();
            item.RoomItem = roomItem;
            // SetParent keeps world scale by default. localScale is reset to one afterwards so the
            // row's size does not depend on the parent's scale.
            go.transform.SetParent(RoomList.transform);
            go.transform.localScale = Vector2.one;
            item.show();
        }
    }
}
