/*
 * Boots the client from the preloader scene. It maps each protocol name to the command type that
 * handles it, adds one proxy, applies saved audio volumes and the bundled settings, starts the
 * config load, and moves on to the login scene once loading reports done. RegisterCommand and
 * RegisterProxy only fill the dictionary and list passed in by the AvalonAppMediator base.
 * OnRegister then calls loadConfig on the proxy added in RegisterProxy, and it builds the settings
 * path from a Config field that RegisterCommand sets. Update polls the static Config.LOADED flag,
 * which nothing in this file sets, and hands control to the login scene when the flag turns true.
 */
using System;
using System.Collections.Generic;
using com.avalon.command;
using com.avalon.commander;
using com.avalon.constant;
using com.avalon.gameRoomScene;
using com.avalon.platform.utils;
using com.avalon.proxy;
using com.game.manager;
using com.game.pureMVC;
using LitJson;
using System.IO;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Protocol = com.avalon.constant.Protocol;
using Application = UnityEngine.Application;

namespace com.avalon.mediator
{
    /// <summary>
    /// Mediator for the preloader scene; its mapping table also covers lobby, room, league, friend,
    /// shop and payment protocols.
    /// </summary>
    public class PreLoaderMediator : AvalonAppMediator
    {
        /// <summary>
        /// Label that Update fills with the version read from settings.json, prefixed with "v"; for
        /// example a ver of "1.2.0" shows "v1.2.0". It has to be assigned in the scene, because
        /// Update writes to it without a check.
        /// </summary>
        public Text TextVer;
        /// <summary>
        /// Each key is the ToString() name of a Protocol member and each value is the command type
        /// for it. Entries are assigned through the indexer, so a repeated key silently keeps the
        /// last type instead of throwing.
        /// </summary>
        protected override void RegisterCommand(Dictionary<string, Type> commands)
        {
            // All four third-party and guest login protocols map to the same HTTP login command
            // type.
            commands[Protocol.WECHAT_LOGIN.ToString()] = typeof(HttpLoginCommander);
            commands[Protocol.LOGIN_GUEST.ToString()] = typeof(HttpLoginCommander);
            commands[Protocol.LOGIN_QQ.ToString()] = typeof(HttpLoginCommander);
            commands[Protocol.LOGIN_APPLE.ToString()] = typeof(HttpLoginCommander);

            // Plain LOGIN is handled by a different command type from the four HTTP login
            // protocols above.
            commands[Protocol.LOGIN.ToString()] = typeof(LoginCommander);
            commands[Protocol.JOIN_ROOM.ToString()] = typeof(JoinRoomCommander);
            commands[Protocol.JOIN_LOBBY.ToString()] = typeof(JoinLobbyCommander);
            commands[Protocol.LINE_UP.ToString()] = typeof(PlayerLineUpCommander);
            commands[Protocol.LINE_DOWN.ToString()] = typeof(PlayerLineDownCommander);
            commands[Protocol.NEW_MISSION.ToString()] = typeof(NewMissionCommander);
            commands[Protocol.REQUEST_ROOM_LIST.ToString()] = typeof(RequestRoomListCommander);
            commands[Protocol.PLAYER_JOIN_LOBBY.ToString()] = typeof(PlayerJoinLobbyCommander);
            commands[Protocol.PLAYER_LEAVE_LOBBY.ToString()] = typeof(PlayerLeaveLobbyCommander);
            commands[Protocol.MVP_VOTE.ToString()] = typeof(MVPVoteCommander);
            commands[Protocol.LOAD_CONFIG.ToString()] = typeof(RequestConfigCommand);
            commands[Protocol.PLAYER_JOIN_ROOM.ToString()] = typeof(PlayerJoinRoomCommander);
            commands[Protocol.PLAYER_LEAVE_ROOM.ToString()] = typeof(PlayerLeaveRoomCommander);
            commands[Protocol.GET_GIFT_LIST.ToString()] = typeof(GetGiftListCommand);
            commands[Protocol.STANDUP.ToString()] = typeof(StandupCommander);
            commands[Protocol.SITDOWN.ToString()] = typeof(SitdownCommander);
            commands[Protocol.LOAD_MY_INFO.ToString()] = typeof(LoadMyInfoCommand);
            commands[Protocol.CHANGE_NICKNAME.ToString()] = typeof(ChangeNickNameCommand);
            commands[Protocol.GET_ORDER.ToString()] = typeof(GetOrderCommand);
            commands[Protocol.PLAYER_LOGOUT.ToString()] = typeof(PlayerLogoutCommander);
            commands[Protocol.EXPEDTION.ToString()] = typeof(ExpeditionCommander);
            commands[Protocol.READY.ToString()] = typeof(ReadyCommander);
            commands[Protocol.DAN_MU.ToString()] = typeof(DanmuCommander);
            commands[Protocol.LEAVE_ROOM.ToString()] = typeof(LeaveRoomCommander);
            commands[Protocol.GET_FRIENDSHIP_REQUEST_LIST.ToString()] = typeof(GetFriendshipRequestListCommand);
            commands[Protocol.SPEECH.ToString()] = typeof(SpeechCommander);
            commands[Protocol.SPEAK_IN_GAME.ToString()] = typeof(BeginSpeakCommander);
            commands[Protocol.SPEAK_OVER_IN_GAME.ToString()] = typeof(EndSpeakCommander);
            commands[Protocol.GAME_PREPARED.ToString()] = typeof(GamePrepareCommander);
            commands[Protocol.DIAMOND_NOT_ENOUGH.ToString()] = typeof(NotEnoughDiamondCommander);
            commands[Protocol.PLAYER_ROLE_INFO.ToString()] = typeof(PlayerRoleInfoCommander);
            commands[Protocol.MY_ROLE_INFO.ToString()] = typeof(MyRoleInfoCommander);
            commands[Protocol.START_SPEAKING_IN_TURN.ToString()] = typeof(StartSpeakingInTurnCommander);
            commands[Protocol.ROBOT.ToString()] = typeof(RobotCommander);
            commands[Protocol.SEND_MESSAGE.ToString()] = typeof(SendMessageCommander);
            commands[Protocol.PLAYER_TRUST.ToString()] = typeof(PlayerTrustCommander);
            commands[Protocol.SELECT_ROLE.ToString()] = typeof(SelectRoleCommander);
            commands[Protocol.ACCEPT_FRIENDSHIP_REQUEST.ToString()] = typeof(AcceptFriendshipRequestCommand);
            commands[Protocol.DELETE_FRIEND.ToString()] = typeof(DeleteFriendCommand);
            commands[Protocol.COMMIT_TEAM.ToString()] = typeof(CommitMemberCommander);
            commands[Protocol.GET_FRIEND_LIST.ToString()] = typeof(GetFriendlistCommand);
            commands[Protocol.START_VOTE.ToString()] = typeof(StartVoteCommander);
            commands[Protocol.STOP_VOTE.ToString()] = typeof(StopVoteCommander);
            commands[Protocol.VOTE.ToString()] = typeof(VoteCommander);
            commands[Protocol.START_EXPEDTION.ToString()] = typeof(StartExpedtionCommander);
            commands[Protocol.STOP_EXPEDTION.ToString()] = typeof(StopExpedtionCommander);
            commands[Protocol.FAIRY_CHECK_START.ToString()] = typeof(FairyCheckStartCommander);
            commands[Protocol.FAIRY_CHECK_STOP.ToString()] = typeof(FairyCheckStopCommander);
            commands[Protocol.CHECK_PLAYER_ROLE.ToString()] = typeof(FairyCheckResultCommander);
            commands[Protocol.SPEAK_IN_IDLE.ToString()] = typeof(PlayerSpeakInIdleCommander);
            commands[Protocol.SPEAK_OVER_IN_IDLE.ToString()] = typeof(PlayerSpeakOverInIdleCommander);
            commands[Protocol.ASSASSINATE.ToString()] = typeof(AssassinateCommander);
            commands[Protocol.START_ASSASSINATE.ToString()] = typeof(StartAssassinateCommander);
            commands[Protocol.GAME_OVER.ToString()] = typeof(GameoverCommander);
            commands[Protocol.BEGIN_SELECT_TEAM.ToString()] = typeof(BeginSelectTeamCommander);
            commands[Protocol.END_SELECT_TEAM.ToString()] = typeof(EndSelectTeamCommander);
            commands[Protocol.REQUEST_ASSASSINATE.ToString()] = typeof(RequestAssassinateCommander);
            commands[Protocol.AGREE_ASSASSINATE.ToString()] = typeof(AgreeAssassinateCommander);
            commands[Protocol.STOP_MVP_VOTE.ToString()] = typeof(StopMVPVoteCommander);
            commands[Protocol.GET_GAME_RESULT_LIST.ToString()] = typeof(GetGameResultListCommand);
            commands[Protocol.LOAD_DAILY_TASK.ToString()] = typeof(LoadDailyTaskCommand);
            commands[Protocol.LIST_ITEM.ToString()] = typeof(LoadMallItemCommand);
            // This type is written with its full namespace because that namespace is not imported
            // by any using directive in this file.
            commands[Protocol.LOAD_AVATAR_LIST.ToString()] = typeof(com.werewolf.command.gameLobbyScene.UserCenter.LoadClothListCommand);
            commands[Protocol.BUY_AVATAR.ToString()] = typeof(BuyAvatarCommand);
            commands[Protocol.USE_AVATAR.ToString()] = typeof(com.werewolf.command.gameLobbyScene.UserCenter.UseAvatarCommand);
            commands[Protocol.CHANGE_SEAT.ToString()] = typeof(ChangeSeatCommander);
            commands[Protocol.GAME_START.ToString()] = typeof(GameStartCommander);
            commands[Protocol.UPDATE_ROOM_STATUS.ToString()] = typeof(UpdateRoomStatusCommander);
            commands[Protocol.GET_GAME_RESULT_BY_ID.ToString()] = typeof(LoadGameCommander);
            commands[Protocol.GET_PLAYER_INFO.ToString()] = typeof(LoadPlayerInfoCommander);
            commands[Protocol.Kick_PLAYER.ToString()] = typeof(KickCommand);
            commands[Protocol.TAKE_SEAT.ToString()] = typeof(SeizeSeatCommand);
            commands[Protocol.CREATE_TEMP_ROOM.ToString()] = typeof(CreateRoomCommand);
            commands[Protocol.REMOVE_ROOM.ToString()] = typeof(DestroyRoomCommand);
            commands[Protocol.MATCH.ToString()] = typeof(MatchCommander);
            // This type also needs its full namespace, which is not among the using directives.
            commands[Protocol.THROW_BUFF.ToString()] = typeof(com.werewolf.command.gameRoomScene.LeftCenter.GiveGiftCommand);
            commands[Protocol.TIME_SYNCHRONIZE.ToString()] = typeof(TimeSynchronizeCommander);                                      
            commands[Protocol.KAI_HUANG.ToString()] = typeof(ReclamationCommand);
            commands[Protocol.SEND_FRIENDSHIP_REQUEST.ToString()] = typeof(RequestFriendCommand);
            commands[Protocol.HANDLE_REQUEST_FRIEND.ToString()] = typeof(HandleFriendRequestCommand);
            commands[Protocol.LOAD_PLAYER_LIVING_SOCIAL.ToString()] = typeof(LoadPlayerLivingSocialCommand);
            commands[Protocol.OTHER_LOGIN.ToString()] = typeof(OtherLocationLoginCommand);
            commands[Protocol.LOAD_LEAGUE_INFO.ToString()] = typeof(LoadLeagueCommand);
            commands[Protocol.CHANGE_ROOM.ToString()] = typeof(ChangeRoomCommander);
            commands[Protocol.LOAD_LEAGUE_LIST.ToString()] = typeof(LoadLeagueListCommand);
            commands[Protocol.LOAD_LEAGUE_DETAIL_INFO.ToString()] = typeof(LoadLeagueDetailCommand);
            commands[Protocol.CREATE_LEAGUE.ToString()] = typeof(OnCreateLeagueCommand);
            commands[Protocol.UPDATE_LEAGUE_INFO.ToString()] = typeof(OnUpdateLeagueCommander);
            commands[Protocol.CREATE_ROOM.ToString()] = typeof(OnCreateLeagueRoomCommander);
            commands[Protocol.LOAD_LEAGUE_REQUEST_MEMBER.ToString()] = typeof(OnLoadLeagueRequestListCommand);
            commands[Protocol.GET_LEAGUE_MEMBER_LIST.ToString()] = typeof(OnLoadLeagueMemberListCommand);
            commands[Protocol.DEAL_WITH_NEW_MEMBER_REQUEST.ToString()] = typeof(HandleLeagueRequestCommander);
            commands[Protocol.DELETE_LEAGUE_MEMBER.ToString()] = typeof(RemoveLeagueMemberCommander);
            commands[Protocol.APPLY_LEAGUE.ToString()] = typeof(OnSendRequestJoinLeagueCommand);
            commands[Protocol.QUIT_LEAGUE.ToString()] = typeof(OnQuitLeagueCommand);
            commands[Protocol.UPDATE_LEAGUE_MEMBER_PRIVILEGE.ToString()] = typeof(OnUpdateLeagueMemberCommand);
            commands[Protocol.UPDATE_PLAYER_PROFILE.ToString()] = typeof(OnPlayerProfileUpdateCommander);
            commands[Protocol.REPEAT_COMMIT.ToString()] = typeof(RepeatCommitCommander);
            commands[Protocol.GET_ONLINE_GAME_PRIZE.ToString()] = typeof(GetOnlineGamePrizeCommand);
            commands[Protocol.LOAD_SIGN_IN_DATA.ToString()] = typeof(LoadSignCommander);
            commands[Protocol.SIGN.ToString()] = typeof(SignCommander);
            commands[Protocol.SEND_ME_QUITING_NOTICE.ToString()] = typeof(DisconnectedCommander);
            commands[Protocol.GET_DAILY_TASK_PRIZE.ToString()] = typeof(GetDailyTaskPrizeCommander);
            commands[Protocol.GET_NEWS_LIST.ToString()] = typeof(NewsCommander);
            commands[Protocol.GET_PERSONAL_INFO_LIST.ToString()] = typeof(GetPersonalInfoListCommand);
            commands[Protocol.UNLOGIN.ToString()] = typeof(UnloginCommander);
            commands[Protocol.VERIFY_APP_STORE_PAY.ToString()] = typeof(VerifyAppStorePayCommand);
            commands[Protocol.WE_CHAT_PAY.ToString()] = typeof(WeChatPayCommand);
            commands[Protocol.TRANSFORM_HISTORY.ToString()] = typeof(ListTransformHistoryCommand);
            commands[Protocol.TRANSFORM.ToString()] = typeof(TransformCommand);
            // These side effects run after the mapping is filled. The TaskManager singleton is
            // started with Config.OneSecond, and Unity's two storage paths are copied into static
            // Config fields. OnRegister builds the settings.json path from
            // Config.streamingAssetsPath, so it depends on this method having run before it.
            TaskManager.getInstance().Start(Config.OneSecond);
            Config.persistentDataPath = Application.persistentDataPath;
            Config.streamingAssetsPath = Application.streamingAssetsPath;
        }
        /// <summary>
        /// Locks the screen to portrait and keeps the device awake. It applies the saved music and
        /// effects volumes if they exist, then starts loading the config through the proxy added in RegisterProxy.
        /// </summary>
        public override void OnRegister()
        {
            Screen.orientation = ScreenOrientation.Portrait;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            // A null result leaves the existing Config.BGMValue unchanged.
            var str = SqliteHelp.readBGMConfig();
            if (str != null)
            {
                // float.Parse uses the current culture. It throws on a stored value it cannot
                // parse, which would abort OnRegister before loadConfig is called.
                Config.BGMValue = float.Parse(str);
            }
            // The same variable is reused for the sound-effects volume, with the same null and
            // parse rules as above.
            str = SqliteHelp.readAudioConfig();
            if (str != null)
            {
                Config.SoundValue = float.Parse(str);
            }
            // The server address and the client version come from the settings file shipped with the client.
            JsonData settings = JsonMapper.ToObject(File.ReadAllText(Config.streamingAssetsPath + "/settings.json"));
            // The explicit string casts require both "httpHost" and "ver" to be JSON strings in
            // settings.json. A number or other JSON type makes the cast throw, and the config load
            // never starts.
            Config.httpHost = (string)settings["httpHost"];
            Config.ver = (string)settings["ver"];
            (this.FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy).loadConfig();
        }


        /// <summary>
        /// No notifications are handled here. The switch to the login scene is driven by polling
        /// Config.LOADED in Update instead.
        /// </summary>
        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {

        }

        /// <summary>
        /// Checks Config.LOADED every frame. Once it is true, dialogs are cleared and the login scene
        /// load starts once: this behaviour then disables itself.
        /// </summary>
        void Update()
        {
            if (Config.LOADED)
            {
                // Clears dialogs before the scene change, so none opened during loading stays on
                // screen.
                DialogManager.clear();
                TextVer.text = "v" + Config.ver;
                // LoadSceneAsync uses single mode by default. This scene, and this mediator with
                // it, is unloaded once the login scene has loaded.
                SceneManager.LoadSceneAsync(SceneName.LOGIN_SCENE);
                // Without this line, Update would start another LoadSceneAsync on every frame
                // while the first one runs, because Config.LOADED stays true.
                enabled = false;
            }
        }

        /// <summary>
        /// Adds the only proxy. OnRegister later retrieves it from the facade under
        /// typeof(AvalonProxy).ToString() and calls loadConfig on it.
        /// </summary>
        protected override void RegisterProxy(List<Proxy> proxies)
        {
            proxies.Add(new AvalonProxy());
        }
    }
}
