/*
 * Runs the lobby screen: a row of tab toggles swaps the content in container, and notifications
 * from the game connection open dialogs or change scene. On register it wires the tabs and fetches
 * news on the account's first login. It then either joins the room named in Config.OPEN_ROOM or
 * shows the room list, and starts the background music. Joining a room, or a login from another
 * location, clears the dialogs and loads another scene asynchronously. Resuming the app while the
 * proxy reports no connection shows the disconnected dialog.
 */
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.mediator.dialog;
using com.avalon.proxy;
using com.avalon.utils;
using com.game.pureMVC;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace com.avalon.mediator
{
    public class LobbyMediator : AvalonAppMediator
    {
        public Toggle League;
        public Toggle room;
        public Toggle lobby;
        public Toggle store;
        public Toggle bag;
        public Toggle profile;
        public GameObject container;

        public override void OnRegister()
        {
            lobby.onValueChanged.AddListener(onToggleLobby);
            room.onValueChanged.AddListener(onToggleRoom);
            store.onValueChanged.AddListener(onToggleStore);
            League.onValueChanged.AddListener(onToggleLeague);
            bag.onValueChanged.AddListener(onToggleBag);
            profile.onValueChanged.AddListener(onToggleProfile);
            var acc = App.getAccount(getAppId());
            // FirstLogin is cleared right after the request, so the news is fetched once per
            // account object even if the lobby is registered again.
            if (acc.FirstLogin)
            {
                RetrieveProxy().getNewsList();
                acc.FirstLogin = false;
            }

            // A pending room id takes priority over the default content. The room is joined, both
            // pending values are cleared so the join is not repeated, and the freeze dialog is
            // shown. The JOIN_ROOM handler later clears dialogs and loads the room scene.
            if (Config.OPEN_ROOM != null)
            {
                var avalonProxy =
                    FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
                // int.Parse throws a FormatException if OPEN_ROOM is not an integer string.
                avalonProxy.joinRoom(int.Parse(Config.OPEN_ROOM), "");
                Config.OPEN_PAGE = null;
                Config.OPEN_ROOM = null;
                DialogManager.showFreezeDialog();
            }
            else
            {
                // Without a pending room, the room list is the default content, built here without
                // any tab toggle changing.
                GameObject go = MonoBehaviour.Instantiate(Resources.Load("Prefabs/lobby/room_list/lobby_room_list")) as GameObject;

                go.transform.SetParent(container.transform);
                initGameObject(go);
            }

            SoundManager.GetInstance().PlayBGM();
        }

        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
            handlers[AvalonConstants.JOIN_ROOM] = onJoinRoom;
            handlers[AvalonConstants.OTHER_LOCATION_LOGIN] = OnOtherLocationLogin;
            // ON_GET_ONLINE_GAME_PRIZE, ON_GET_DAILY_TASK_PRIZE and ON_SIGN share one handler, so
            // all three show the same prize dialog.
            handlers[AvalonConstants.ON_GET_ONLINE_GAME_PRIZE] = OnGetDailyTaskPrize;
            handlers[AvalonConstants.HINT_INFO] = onHintInfo;
            handlers[AvalonConstants.ON_DISCONNECTED] = OnDisconnected;
            handlers[AvalonConstants.ON_GET_DAILY_TASK_PRIZE] = OnGetDailyTaskPrize;
            handlers[AvalonConstants.ON_SIGN] = OnGetDailyTaskPrize;
            handlers[AvalonConstants.ON_LOAD_NEWS] = onLoadNews;
            handlers[AvalonConstants.ON_OPEN_URL] = OnOpenUrl;
        }


        /// <summary>
        /// Unity calls this with pauseStatus false when the app resumes, and only then is the
        /// connection checked. A live connection shows nothing.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus == false)
            {
                if (RetrieveProxy().isConnected())
                {
                    return;
                }

                DialogManager.popupDialog("Prefabs/dialog/DisconnectedDialog");
            }
        }

        /// <summary>
        /// Repeats the pending-room join from OnRegister for a URL opened while the lobby is
        /// already up. With no pending room, nothing happens.
        /// </summary>
        private void OnOpenUrl(INotification notification)
        {
            if (Config.OPEN_ROOM != null)
            {
                var avalonProxy =
                    FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
                avalonProxy.joinRoom(int.Parse(Config.OPEN_ROOM), "");
                Config.OPEN_PAGE = null;
                Config.OPEN_ROOM = null;
                DialogManager.showFreezeDialog();
            }
        }

        /// <summary>
        /// Expects a GameEvent body holding "prize" and "type". The sound plays before the body is
        /// read.
        /// </summary>
        private void OnGetDailyTaskPrize(INotification notification)
        {
            SoundManager.GetInstance().playPrize();
            var result = notification.Body as GameEvent;
            var prize = result.getData<int>("prize");
            var taskType = result.getData<int>("type");
            var dialog =
                DialogManager.popupDialog("Prefabs/dialog/prizeDialog").GetComponent<PrizeDialogMediator>();
            dialog.type = taskType;
            dialog.value = prize;
            dialog.show();
        }

        /// <summary>
        /// Each news item opens its own dialog, so a list of three items pops up three dialogs.
        /// </summary>
        private void onLoadNews(INotification notification)
        {
            var result = notification.Body as GameEvent;
            var newses = result.getData<List<NewsVO>>("list");
            foreach (var news in newses)
            {
                var dialog = DialogManager.popupDialog("Prefabs/dialog/NewsTemplate");
                var ext = dialog.GetComponent<NewsTemplateExt>();
                ext.setNews(news);
            }
        }

        private void OnDisconnected(INotification notification)
        {
            DialogManager.popupDialog("Prefabs/dialog/DisconnectedDialog");
        }

        private void onHintInfo(INotification notification)
        {
            var info = notification.Body as string;
            DialogManager.HintInfo(info);
        }

        /// <summary>
        /// Both scene changes clear DialogManager first and then load the next scene
        /// asynchronously. The lobby stays in place until that load completes.
        /// </summary>
        private void OnOtherLocationLogin(INotification notification)
        {
            DialogManager.clear();
            SceneManager.LoadSceneAsync(SceneName.LOGIN_SCENE);
        }

        private void onJoinRoom(INotification notification)
        {
            DialogManager.clear();
            SceneManager.LoadSceneAsync(SceneName.ROOM_SCENE);
        }

        /// <summary>
        /// Each tab handler acts only on true, so the false event from the tab being switched off
        /// builds nothing. The true event replaces all of container's children with the tab's
        /// prefab.
        /// </summary>
        private void onToggleProfile(bool e)
        {
            if (e)
            {
                CommonMediatorMethods.DeleteAllChildren(container);
                GameObject go =
                    MonoBehaviour.Instantiate(Resources.Load("Prefabs/lobby/userCenter/userCenter")) as GameObject;

                go.transform.SetParent(container.transform);
                initGameObject(go);
            }
        }

        private void onToggleBag(bool e)
        {
            if (e)
            {
                CommonMediatorMethods.DeleteAllChildren(container);
                GameObject go =
                    MonoBehaviour.Instantiate(Resources.Load("Prefabs/lobby/bag/bag")) as GameObject;

                go.transform.SetParent(container.transform);
                initGameObject(go);
            }
        }

        private void onToggleLeague(bool e)
        {
            if (e)
            {
                CommonMediatorMethods.DeleteAllChildren(container);
                var prefab = Resources.Load("Prefabs/lobby/League/League");
                var go = MonoBehaviour.Instantiate(prefab) as GameObject;
                go.transform.SetParent(container.transform);
                initGameObject(go);
            }
        }

        private void onToggleStore(bool e)
        {
            if (e)
            {
                CommonMediatorMethods.DeleteAllChildren(container);
                GameObject go =
                    MonoBehaviour.Instantiate(Resources.Load("Prefabs/lobby/store/store")) as GameObject;

                go.transform.SetParent(container.transform);
                initGameObject(go);
            }
        }

        private void onToggleRoom(bool e)
        {
            if (e)
            {
                CommonMediatorMethods.DeleteAllChildren(container);
                GameObject go =
                    MonoBehaviour.Instantiate(Resources.Load("Prefabs/lobby/room_list/lobby_room_list")) as
                        GameObject;

                go.transform.SetParent(container.transform);
                initGameObject(go);
            }
        }

        private void onToggleLobby(bool e)
        {
            if (e)
            {
                CommonMediatorMethods.DeleteAllChildren(container);
                GameObject go =
                    MonoBehaviour.Instantiate(Resources.Load("Prefabs/lobby/lobby/lobby_profile")) as GameObject;

                go.transform.SetParent(container.transform);
                initGameObject(go);
            }
        }

        /// <summary>
        /// Same fitting as in LeagueMediator: unit scale after parenting, and zero offsets so the
        /// panel's edges sit on its anchors.
        /// </summary>
        private void initGameObject(GameObject gameObject)
        {
            gameObject.transform.localScale = Vector2.one;
            var rectTransform = gameObject.GetComponent<RectTransform>();
            rectTransform.offsetMin = new Vector2(0, 0);
            rectTransform.offsetMax = new Vector2(0, 0);
        }
    }
}
