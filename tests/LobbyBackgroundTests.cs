/*
 * Checks lobby behaviour around the game: settings kept across a simulated restart, the version
 * prompt on login, and the client's answers to server pushes and to a dropped connection. Each
 * test starts from the guest login against the in-process server.
 */
using System.IO;
using com.avalon.constant;
using com.avalon.entity;
using com.game.utils;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LobbyBackgroundTests : LobbyTest
    {
        [Fact]
        public void VolumesAreKeptAcrossStartsAndTheCacheClears()
        {
            ToLobby();
            string head = Path.Combine(Application.persistentDataPath, "1.png");
            // Waits for the head image to be cached, so that the clean button has a file to
            // delete.
            RunUntil(() => File.Exists(head), "head image cached");
            Tap("SettingButton");
            Until("TxtVer: \"V1.0.0\"");
            Assert.Equal("", Do("set SliderBGM 0.5"));
            Assert.Equal("", Do("set SliderAudio 0.25"));
            Tap("BtnClean");
            Assert.False(File.Exists(head));
            Until("TxtMem: \"0.00(MB)\"");

            // A new start of the program on the same data folder.
            Loom.getInstance().Update();
            // The same resets as GameTest's teardown except for the room, with the server and the
            // persistent folder left in place.
            Host.Reset();
            PureMVC.Patterns.Facade.RemoveCore(App.APP_ID);
            App.removeAccount(App.APP_ID);
            Config.LOADED = false;
            // Zeroing the volumes means 0.5 and 0.25 after the second ToLobby can only have been
            // read back from what the first run saved.
            Config.BGMValue = Config.SoundValue = 0;
            ToLobby();
            Assert.Equal(0.5f, Config.BGMValue);
            Assert.Equal(0.25f, Config.SoundValue);
            Tap("SettingButton");
            Until("SliderBGM: [slider 0.5]");
            Until("SliderAudio: [slider 0.25]");
        }

        [Fact]
        public void TheVersionPromptOpensOnAnOlderClient()
        {
            // Code 3 in the reply to pid 2 opens the version prompt instead of the lobby.
            Server.SetReply(2, "[{\"pid\":2,\"code\":3}]");
            StartGame();
            RunUntil(() => Example.Game.Find("guestButton") != null, "login scene");
            Tap("guestButton");
            RunUntil(() => Example.Game.Find("Version(Clone)") != null, "version prompt");
            Tap("BtnUpdate");
            Tap("Version(Clone)/BtnClose");
            RunUntil(() => Example.Game.Find("Version(Clone)") == null, "prompt closed");
        }

        [Fact]
        public void DisconnectReconnectLoggedInElsewhereWarningsAndErrorReports()
        {
            ToLobby();
            // A bare push of 1060, 8 or 230 maps to a fixed hint, while 1044 with code 0 makes the
            // client report an error line with pid 15 that starts with the pause state.
            Server.Push("{\"pid\":1060}");
            Until("钻石不足，请去购买钻石");
            Server.Push("{\"pid\":8}");
            Until("请不要重复提交");
            Server.Push("{\"pid\":230}");
            Until("登录失效，请重新登录");
            Server.Push("{\"pid\":1044,\"code\":0}");
            Assert.Contains("\"error\":\"pause:false____", Sent(15));

            Assert.NotNull(Sent(1001));
            // Stopping the server drops the connection; it is started again before yes is tapped,
            // so the reconnect can send its login with the guest token.
            Server.Stop();
            RunUntil(() => Example.Game.Find("DisconnectedDialog(Clone)") != null, "disconnected dialog");
            Server.Start();
            Tap("yesButton");
            Assert.Contains("guest-token", Sent(1001));
            RunUntil(() => Example.Game.Find("DisconnectedDialog(Clone)") == null, "dialog gone after the login");

            // Pid 1059 sends the client back to the login scene with the logged-in-elsewhere hint.
            Server.Push("{\"pid\":1059}");
            RunUntil(() => Example.Game.Find("guestButton") != null, "back to login");
            Until("账号在其他地方登录");
        }
    }
}
