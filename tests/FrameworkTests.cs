using com.avalon.constant;
using com.avalon.entity;
using com.avalon.proxy;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class FrameworkTests : GameTest
    {
        static AvalonProxy Proxy()
        {
            return PureMVC.Patterns.Facade.Instance(App.APP_ID).RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
        }

        [Fact]
        public void ConfigRequestAnsweredOverHttpSetsTheServerAddresses()
        {
            StartGame();
            RunUntil(() => Config.LOADED, "config loaded");
            Assert.Equal(Server.TcpPort, Config.socketPort);
            Assert.Equal("127.0.0.1", Config.socketHost);
            Assert.Equal(Server.HttpHost, Config.staticHost);
        }

        [Fact]
        public void LoginReplyOverTheSocketFillsTheAccountOnTheMainThreadPump()
        {
            StartGame();
            RunUntil(() => Config.LOADED, "config loaded");
            Server.SetReply(1001, "[{\"pid\":1001,\"code\":0,\"player\":{\"id\":7,\"name\":\"p7\",\"state\":0,\"sex\":0,\"leagueLevel\":0,\"league\":0,\"title\":\"\",\"headImgUrl\":\"\"}}]");
            App.getAccount(App.APP_ID).accessToken = "token";
            Proxy().connectGameServer();
            Assert.NotNull(Server.WaitFor(1001));
            System.Threading.Thread.Sleep(300);
            Assert.NotEqual("p7", App.getAccount(App.APP_ID).Nickname);
            RunUntil(() => App.getAccount(App.APP_ID).Nickname == "p7", "account filled");
            Assert.True(Proxy().isConnected());
            Assert.Equal(7, App.getAccount(App.APP_ID).Id);
        }

        [Fact]
        public void MediatorHearsItsNotificationsUntilDestroyed()
        {
            Config.ver = Config.ServerVer = "1.0.0";
            GameObject root = Host.Build("UIRoot", "");
            root.tag = "UIRoot";
            GameObject login = Host.Build("Login", "com.avalon.mediator.LoginMediator");
            PureMVC.Patterns.Facade.Instance(App.APP_ID).SendNotification(AvalonConstants.HINT_INFO, "first");
            Assert.Contains("\"first\"", Screen());

            Object.Destroy(login);
            Frames(1);
            PureMVC.Patterns.Facade.Instance(App.APP_ID).SendNotification(AvalonConstants.HINT_INFO, "second");
            Assert.DoesNotContain("second", Screen());
            Assert.Single(Host.Objects(), go => go.name.StartsWith("hintInfoDialog"));
        }
    }
}
