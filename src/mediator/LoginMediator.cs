/*
 * Drives the login screen. OnRegister shows the login buttons each platform supports, wires their
 * clicks, builds the Apple sign-in manager, shows the version text and prompts an update when the
 * server version is newer. Clicks start platform authorization. WeChat and QQ results come back as
 * notifications whose handlers pass credentials held in Config to AvalonProxy. Apple results
 * arrive in callbacks that call AvalonProxy directly. The proxy answers through LOGIN, JOIN_LOBBY
 * or JOIN_ROOM, and the last two clear dialogs and load the next scene. Update pumps the scheduler
 * that OnRegister creates, so OnRegister has to run before the first Update.
 */
using com.avalon.gameRoomScene;
using com.avalon.constant;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine.UI;
using com.avalon.platform.utils;
using System;
using com.avalon.entity;
using com.avalon.messageHandler;
using com.avalon.utils;
using com.avalon.proxy;
using System.IO;
using com.avalon.signWithApple;
using com.avalon.signWithApple.Interfaces;
using com.avalon.signWithApple.Enums;

namespace com.avalon.mediator
{
    /// <summary>
    /// 登录
    /// </summary>
    public class LoginMediator : AvalonAppMediator
    {
        public Button BtnPrivate;
        //微信登陆按钮
        public Button weChatLoginButton;
        //苹果登陆按钮
        public Button appleLoginButton;
        public Button BtnAbout;
        //当前游戏版本号
        public Text TxtVersion;
        //qq 登录按钮
        public Button qqLoginBtn;
        //游客登录按钮
        public Button guestButton;
        /// <summary>
        /// PlayerPrefs key written after a successful full Apple sign-in; once it is present, later
        /// taps on the Apple button use QuickLogin instead.
        /// </summary>
        const string AppleUserIdKey = "AppleUserId";
        private IAppleAuthManager _appleAuthManager;
        private OnDemandMessageHandlerScheduler _scheduler;


        public override void OnRegister()
        {
            // The guest button is only activated and wired in the editor and the desktop players;
            // on any other platform it keeps its prefab state and gets no listener.
            switch (Application.platform)
            {
                //如果是PC环境则显示,以后上线的时候关掉此处
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.WindowsEditor:
                case RuntimePlatform.OSXPlayer:
                case RuntimePlatform.WindowsPlayer:
                    guestButton.gameObject.SetActive(true);
                    guestButton.onClick.AddListener(onGuestClick);
                    break;
            }

            BtnPrivate.onClick.AddListener(() => DialogManager.popupDialog("Prefabs/dialog/Private"));

            //微信登陆显示控制
            weChatLoginButton.gameObject.SetActive(PlatFormCallUtils.getInstance().CheckWX());
            weChatLoginButton.onClick.AddListener(onClickWeChatLoginButton);

            //qq登录
            qqLoginBtn.gameObject.SetActive(PlatFormCallUtils.getInstance().CheckQQ());
            qqLoginBtn.onClick.AddListener(onQQButtonClick);

            BtnAbout.onClick.AddListener(onAboutClick);

            // The Apple button is only activated on iOS, but the auth manager below is still built
            // on every platform.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                appleLoginButton.onClick.AddListener(OnClickAppleBtn);
                appleLoginButton.gameObject.SetActive(true);
            }

            // This one scheduler instance is given to the Apple manager and is also pumped in
            // Update, so both sides must share it.
            _scheduler = new OnDemandMessageHandlerScheduler();
            var deserializer = new PayloadDeserializer();
            _appleAuthManager = new AppleAuthManager(deserializer, _scheduler);

            TxtVersion.text = "v" + Config.ver;
            // checkVer parses Config.ServerVer, so it must already hold a dotted version string
            // when the mediator registers.
            checkVer();

            // The hint is shown and LOGOUT is reset to 0, so it appears once rather than on every
            // later registration.
            if (Config.LOGOUT == 1)
            {
                DialogManager.HintInfo("账号在其他地方登录");
                Config.LOGOUT = 0;
            }
        }

        /// <summary>
        /// Compares only the first two dot-separated numbers of Config.ver and Config.ServerVer,
        /// and later parts are ignored. A lower major number, or an equal major with a lower minor,
        /// opens the version dialog. E.g. 1.2.9 against 1.3.0: majors 1 == 1, then minors 2 &lt; 3,
        /// so the dialog opens; 2.0 against 1.9 opens nothing. Both strings need at least two
        /// numeric parts for the parsing to succeed.
        /// </summary>
        void checkVer()
        {
            int currVer = int.Parse(Config.ver.Split('.')[0]);
            int newVer = int.Parse(Config.ServerVer.Split('.')[0]);

            //自己的客户端版本低于服务器版本
            if (currVer < newVer)
            {
                DialogManager.popupDialog("Prefabs/Dialog/Version");
            }
            else if (currVer == newVer)
            {
                int currVerTwo = int.Parse(Config.ver.Split('.')[1]);
                int newVerTwo = int.Parse(Config.ServerVer.Split('.')[1]);
                if (currVerTwo < newVerTwo)
                {
                    DialogManager.popupDialog("Prefabs/Dialog/Version");
                }
            }
        }

        void onAboutClick()
        {
            DialogManager.popupDialog("Prefabs/Dialog/SettingDialog");
        }


        /// <summary>
        /// Starts WeChat authorization only when the platform reports WeChat as installed, and
        /// otherwise shows an install hint. The server login itself happens separately in onWxLogin
        /// on the ON_CALL_WX_LOGIN notification.
        /// </summary>
        void onClickWeChatLoginButton()
        {
            if (PlatFormCallUtils.getInstance().CheckWX())
            {
                PlatFormCallUtils.getInstance().AuthorizeWx();
            }
            else
            {
                DialogManager.HintInfo("请先安装微信");
            }
        }

        /// <summary>
        /// Checks the maintenance flag first, then whether QQ is installed, and only then starts QQ
        /// authorization. The server login follows in onQQLogin on ON_CALL_QQ_LOGIN.
        /// </summary>
        void onQQButtonClick()
        {
            if (checkIsLogin())
            {
                if (PlatFormCallUtils.getInstance().CheckQQ())
                {
                    PlatFormCallUtils.getInstance().AuthorizeQQ();
                }
                else
                {
                    DialogManager.HintInfo("请先安装QQ");
                }
            }
        }


        //游客登录
        void onGuestClick()
        {
            //  读取固定位置的文档,找到tId,uId ,tCode,hostName
            String path = Directory.GetCurrentDirectory() +Config.ConfigTxtPath;
            // GuestLogin receives the whole file content, trimmed. The path is the working
            // directory with Config.ConfigTxtPath appended directly, with no separator added, so
            // ConfigTxtPath must supply its own leading separator.
            String contents = File.ReadAllText(path);

            //读取成功,进行登录
            AvalonProxy ap = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
            ap.GuestLogin(contents.Trim());
        }


        /// <summary>
        /// Ignores the notification body and logs in with Config.code, which has to be filled
        /// before this notification is sent.
        /// </summary>
        void onWxLogin(INotification notification)
        {
            AvalonProxy ap = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
            ap.WeChatLogin(Config.code);
        }

        /// <summary>
        /// Same pattern for QQ: the open id and access token are read from Config, not from the
        /// notification.
        /// </summary>
        void onQQLogin(INotification notification)
        {
            AvalonProxy ap = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
            ap.QQLogin(Config.qqOpenId, Config.qqAccessToken);
        }

        /// <summary>
        /// 检查是否可登录
        /// </summary>
        /// <returns>true 可登录 ,false 不可</returns>
        private bool checkIsLogin()
        {
            // Only a value of exactly 1 allows login; any other value shows the maintenance hint
            // and blocks the QQ and Apple flows.
            if (Config.IsLogin != 1)
            {
                DialogManager.HintInfo("系统维护，请稍后重试");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 点击苹果登陆按钮
        /// </summary>
        void OnClickAppleBtn()
        {
            if (checkIsLogin())
            {
                // Only the key's presence is checked; its stored value is not read here. With a
                // stored id QuickLogin is tried; otherwise the full sign-in runs and asks for name
                // and email.
                if (PlayerPrefs.HasKey(AppleUserIdKey))
                {
                    _appleAuthManager.QuickLogin(
                        credential =>
                        {
                            // Sign in with Apple Login succeeded => user already logged in with her Apple ID Credentials
                            var appleIdCredential = (AppleIDCredential)credential;
                            string jwtEncodeStr = appleIdCredential.IdentityToken;
                            Debug.Log("QuickLogin base64解码");

                            // The identity token is split on dots into its JWT sections. The
                            // payload.sub of the JWT built from them must equal the credential's
                            // user id; on a mismatch the callback returns without logging in.
                            string[] parts = jwtEncodeStr.Split('.');
                            JWT jsonWebToken = new JWT(parts);
                            if (jsonWebToken.payload.sub != appleIdCredential.User)
                            {
                                return;
                            }
                            AvalonProxy ap = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
                            ap.AppleUserLogin(appleIdCredential.User, appleIdCredential.IdentityToken);
                        },
                        error =>
                        {
                            // A failed quick login is only logged. The stored id is kept, so the
                            // next tap tries QuickLogin again.
                            Debug.LogWarning("Quick Login Failed " + error);

                        });
                }
                else
                {
                    _appleAuthManager.LoginWithAppleId(
                        LoginOptions.IncludeFullName | LoginOptions.IncludeEmail,
                        credential =>
                        {
                            var appleIdCredential = (AppleIDCredential)credential;
                            string jwtEncodeStr = appleIdCredential.IdentityToken;
                            Debug.Log("LoginWithAppleId base64解码");

                            // Same subject check as the quick path. The user id is stored only
                            // after this check passes, so a rejected token never switches later
                            // taps to QuickLogin.
                            string[] parts = jwtEncodeStr.Split('.');
                            JWT jsonWebToken = new JWT(parts);
                            if (jsonWebToken.payload.sub != appleIdCredential.User)
                            {
                                return;
                            }

                            //存储用户id，下一次可以直接快速登录（如果没有删除应用在线天数小于45天的话）
                            PlayerPrefs.SetString(AppleUserIdKey, credential.User);
                            AvalonProxy ap = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
                            ap.AppleUserLogin(appleIdCredential.User, appleIdCredential.IdentityToken);
                        },
                        error =>
                        {
                            // Something went wrong
                            Debug.Log("Sign in with Apple failed " + error);
                        });
                }
            }          
        }

        /// <summary>
        /// Each entry routes a notification name to a handler in this class. Because assignment
        /// goes through the indexer, a repeated name replaces the earlier handler.
        /// </summary>
        protected override void registerNotificationHandler(Dictionary <string, com.game.pureMVC.BaseMediator.handler > handlers)
        {
            handlers[AvalonConstants.LOGIN] = onLogin;
            handlers[AvalonConstants.JOIN_LOBBY] = onJoinLobby;
            handlers[AvalonConstants.JOIN_ROOM] = onJoinRoom;
            handlers[AvalonConstants.ON_CALL_WX_LOGIN] = onWxLogin;
            handlers[com.avalon.constant.AvalonConstants.ON_CALL_QQ_LOGIN] = onQQLogin;
            handlers[com.avalon.constant.AvalonConstants.UNLOGIN] = unLoginHandle;
            handlers[com.avalon.constant.AvalonConstants.ON_NO_LOGIN] = onNoLogin;
            handlers[com.avalon.constant.AvalonConstants.HINT_INFO] = onHintInfo;
            handlers[com.avalon.constant.AvalonConstants.VERSION_LOWER] = onShowVerDialog;
        }

        void unLoginHandle(INotification notification)
        {
            Debug.Log("当前会话失效，请重新登录");

        }


        void onShowVerDialog(INotification notification)
        {
            DialogManager.popupDialog("Prefabs/Dialog/Version");
        }

        void onNoLogin(INotification notification)
        {
        }


        /// <summary>
        /// Unity calls this every frame; it relies on OnRegister having already created _scheduler.
        /// </summary>
        private void Update()
        {
            _scheduler.Update();
        }

        void onHintInfo(INotification notification)
        {
            // The body is cast with as, so a body that is not a string reaches HintInfo as null.
            string msg = notification.Body as string;
            DialogManager.HintInfo(msg);
        }




        /// <summary>
        /// The body must be a boxed int. 0 needs nothing here, since the scene change comes from
        /// JOIN_LOBBY or JOIN_ROOM. Any non-zero value re-enables the WeChat button and logs the
        /// failure.
        /// </summary>
        void onLogin(INotification notification)
        {
            int result = (int)notification.Body;
            if (result != 0)
            {
                weChatLoginButton.enabled = true;
                Debug.Log("登录失败..........");
            }
        }

        /// <summary>
        /// Open dialogs are cleared before the lobby scene starts loading asynchronously;
        /// onJoinRoom does the same for the room scene.
        /// </summary>
        void onJoinLobby(INotification notification)
        {
            DialogManager.clear();
            SceneManager.LoadSceneAsync(SceneName.LOBBY_SCENE);
        }

        void onJoinRoom(INotification notification)
        {
            DialogManager.clear();

            SceneManager.LoadSceneAsync(SceneName.ROOM_SCENE);
        }
    }
}
