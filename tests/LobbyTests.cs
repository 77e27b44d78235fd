/*
 * Drives the lobby through a running game. Each test reaches the lobby, taps and toggles its
 * views, checks the packets the client sends and pushes server packets back, then waits for the
 * expected text on screen. LobbyTest clears the store list singleton before every test and wraps
 * the steps the tests repeat: waiting for a sent packet, waiting for screen text, and tapping or
 * toggling a path. A test fails through RunUntil's label when an awaited packet or text never
 * comes, and through Assert when a command answers with anything but an empty string.
 */
using System.IO;
using System.Reflection;
using com.avalon.constant;
using com.avalon.entity;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The lobby's jobs: the store list starts empty, and the steps a user takes there.</summary>
    public abstract class LobbyTest : GameTest
    {
        /// <summary>
        /// xUnit builds a new instance of the test class for every test, so this reset runs before
        /// each one; if the field were renamed, GetField would return null and SetValue would
        /// throw, failing every lobby test at construction.
        /// </summary>
        protected LobbyTest()
        {
            // The store list is a process-wide singleton filled by the config load; each run starts without one.
            typeof(StoreItemListCtrl).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        // The next packet of this pid the client sends, running frames while it is on its way.
        protected string Sent(int pid)
        {
            // The lambda stores each WaitFor result in packet, so the non-null value that ends
            // RunUntil is the one returned; the pid also forms the failure label, e.g. "packet
            // 1043".
            string packet = null;
            RunUntil(() => (packet = Server.WaitFor(pid, 0)) != null, "packet " + pid);
            return packet;
        }

        protected void Until(string text)
        {
            // Screen() is read afresh on every check, and the awaited text doubles as the failure
            // label.
            RunUntil(() => Screen().Contains(text), text);
        }

        protected void Tap(string path)
        {
            // Do answers an empty string when the command succeeded; any other text fails the test
            // and shows that text as the mismatch.
            Assert.Equal("", Do("tap " + path));
        }

        protected void Toggle(string path)
        {
            // The state asked for is always on; turning a toggle off takes a direct Do call, as
            // the guide step does.
            Assert.Equal("", Do("toggle " + path + " on"));
        }
    }

    /// <summary>
    /// Each test starts from ToLobby, so the lobby scene and the requests it sends on arrival come
    /// before any step.
    /// </summary>
    public class LobbyTests : LobbyTest
    {
        [Fact]
        public void RoomsCreateMatchNewsAndLivePushes()
        {
            ToLobby();
            // Reaching the lobby must send pid 160 with no tap; once the news clone shows,
            // Assert.Single fails if that row was added more than once.
            Assert.NotNull(Sent(160));
            Until("NewsTemplate(Clone)");
            Assert.Single(Host.Objects(), go => go.name == "NewsTemplate(Clone)");

            Tap("BtnMatch");
            Assert.NotNull(Sent(1043));
            // The answer to match request 1043 is the no-room hint, so the lobby stays open for
            // the room pushes below.
            Until("未匹配到当前等级的房间");

            // The 1044 push carries no maxPlayerCount and its row reads 6 players; the 1035 update
            // for the same id 104 renames the row and, with maxPlayerCount 7, reads 7; 1041 then
            // removes room 104 by roomId.
            Server.Push("{\"pid\":1044,\"code\":0,\"id\":104,\"name\":\"推来的房间\",\"level\":1}");
            Until("推来的房间(6人局)");
            Server.Push("{\"pid\":1035,\"code\":0,\"id\":104,\"count\":2,\"round\":0,\"status\":0,\"name\":\"改名的房间\",\"des\":\"\",\"password\":\"\",\"level\":1,\"maxPlayerCount\":7}");
            Until("改名的房间(7人局)");
            Server.Push("{\"pid\":1041,\"roomId\":104}");
            RunUntil(() => !Screen().Contains("改名的房间"), "room removed");

            // The created room is joined with the creator seated.
            Tap("BtnCreateRoom");
            Do("type InputFieldName 我的房间");
            Tap("BtnCreate");
            // The name typed above must be in the 1044 request; after joining, the first seat
            // shows the guest and the stored room carries that same name.
            Assert.Contains("\"name\":\"我的房间\"", Sent(1044));
            Until("SeatMediators[0]/nickname: \"游客\"");
            Assert.Equal("我的房间", App.getRoom(App.APP_ID).Name);
            Assert.Null(Example.Game.Find("ImgFreezeDialog(Clone)"));
        }

        [Fact]
        public void FailingCodesOfRoomsAndHomePanelsGiveTheirHints()
        {
            ToLobby();
            Tap("BtnCreateRoom");
            Tap("BtnCreate");
            // Creating with an empty name gives the length hint before any pushed code below is
            // tried.
            Until("房间名称必须在1-10个字内");
            // Each row pairs a failing push with its expected hint; four rows share
            // MSG.NETWORK_ERROR.
            string[,] cases =
            {
                { "{\"pid\":1044,\"code\":1}", "您没有权限执行此操作" },
                { "{\"pid\":33,\"code\":1}", "还没有完成任务，不能领取奖励" },
                { "{\"pid\":33,\"code\":2}", "已经领取了奖励" },
                { "{\"pid\":37,\"code\":1,\"gameTime\":0}", "游戏时间不足，不能领取奖励" },
                { "{\"pid\":44,\"code\":1}", "今天的签到已经完成" },
                { "{\"pid\":116,\"code\":1}", MSG.NETWORK_ERROR },
                { "{\"pid\":117,\"code\":1}", MSG.NETWORK_ERROR },
                { "{\"pid\":98,\"code\":1}", MSG.NETWORK_ERROR },
                { "{\"pid\":226,\"code\":1}", MSG.NETWORK_ERROR },
                { "{\"pid\":78,\"code\":1}", AvalonConstants.NETWORK_ERROR },
            };
            for (int i = 0; i < cases.GetLength(0); i++)
            {
                // The network error text repeats across rows, so without waiting for the previous
                // hint dialog to close, Until could match the dialog left by the last case instead
                // of the new one. No tap is made: the dialog closes by itself.
                RunUntil(() => Example.Game.Find("hintInfoDialog(Clone)") == null, "hint closed");
                Server.Push(cases[i, 0]);
                Until(cases[i, 1]);
            }
        }

        [Fact]
        public void HomeTasksOnlinePrizeAndSignIn()
        {
            ToLobby();
            // The pushed totals set the coins to 100; the claims below then read 110, 130 and 140,
            // that is +10 for the task, +20 for the online prize and +10 for signing.
            Server.Push("{\"pid\":1069,\"diamond\":5,\"coin\":100,\"score\":7,\"gameTime\":3600000}");
            Until("TxtDiamonds: \"5\"");
            Toggle("Lobby/lobby");
            // The notice dialog comes up with the home panel and has to be there before the task
            // toggle is used.
            RunUntil(() => Example.Game.Find("noticeDialog(Clone)") != null, "notice");
            Toggle("task");
            Assert.NotNull(Sent(22));
            Until("选择<size=50>1</size>/1次梅林身份");
            Tap("TaskItemExts[0]/BtnGet");
            Assert.Contains("\"type\":1", Sent(33));
            Until("金币+10");
            Until("1次梅林身份,奖励<color=#e15e0f>10</color>个金币(已领取)");
            Assert.Null(Example.Game.Find("TaskItemExts[0]/BtnGet"));
            Until("TxtCoin: \"110\"");

            // Given the pushed gameTime, onlineGame1 is expected to read as claimable; the 37
            // request then names index 1 for that row.
            Until("onlineGame1/TxtDes: \"现在可领取\"");
            Tap("onlineGame1/BtnUse");
            Assert.Contains("\"index\":1", Sent(37));
            Until("TxtCoin: \"130\"");

            Toggle("sign");
            Assert.NotNull(Sent(17));
            // Before signing, the dialog holds Images[1] but no Images[2]; after the 44 request,
            // Images[2] appears for today.
            RunUntil(() => Example.Game.Find("signDialog(Clone)/Images[2]") == null, "past days drawn");
            Assert.NotNull(Example.Game.Find("signDialog(Clone)/Images[1]"));
            Tap("BtnSign");
            Assert.NotNull(Sent(44));
            RunUntil(() => Example.Game.Find("signDialog(Clone)/Images[2]") != null, "today signed");
            Until("TxtCoin: \"140\"");
        }

        [Fact]
        public void HomeFriendsRankingsHistoryMailNoticeAndGuide()
        {
            ToLobby();
            Toggle("Lobby/lobby");
            Toggle("friend");
            Until("Nickname: \"玩家二\"");
            // ButtonRemove acts on the listed friend whose id, 31, goes out in request 123.
            Tap("ButtonRemove");
            Assert.Contains("\"id\":31", Sent(123));
            Until("删除好友");
            Toggle("ToggleFriendRequest");
            Until("Nickname: \"玩家三\"");
            // Request 126 answers friend requests: status 0 refuses and status 2 accepts.
            Tap("ButtonRefuse");
            Assert.Contains("\"status\":0", Sent(126));
            RunUntil(() => !Screen().Contains("玩家三"), "refused row removed");
            // With the refused row gone, this ButtonAccept belongs to the remaining request, and
            // afterwards neither request name may be left on screen.
            Tap("ButtonAccept");
            Assert.Contains("\"status\":2", Sent(126));
            Until("添加好友");
            RunUntil(() => !Screen().Contains("玩家三") && !Screen().Contains("玩家四"), "request rows removed");

            Toggle("rank");
            Until("Shili: \"900\"");
            // Each reply is set before its toggle so the request the toggle sends is answered from
            // it; the charm tab shows 50, the charm of the single entry.
            Server.SetReply(78, "[{\"pid\":78,\"code\":0,\"order\":1,\"list\":[{\"playerId\":2,\"nickname\":\"玩家二\",\"score\":9,\"charm\":50,\"cost\":70,\"headImgUrl\":\"\"}]}]");
            Toggle("toggleCharm");
            Until("Charm: \"50\"");
            // A count of 120 against one listed league leaves more pages, so the drag asks for
            // page 1 after the first request's page 0.
            Server.SetReply(61, "[{\"pid\":61,\"code\":0,\"count\":120,\"list\":[{\"id\":5,\"name\":\"圆桌\",\"des\":\"\",\"createTime\":0,\"validate\":true,\"shili\":1200,\"founder\":\"\",\"founderId\":2,\"memberCount\":8,\"image\":\"league5\"}]}]");
            Toggle("toggleLeague");
            Assert.Contains("\"page\":0", Sent(61));
            Until("shili: \"1200\"");
            Assert.Equal("", Do("drag rankDialog(Clone)"));
            Assert.Contains("\"page\":1", Sent(61));
            // Back to the league tab from another: the list starts again at its first page.
            Toggle("toggleScore");
            Toggle("toggleLeague");
            Assert.Contains("\"page\":0", Sent(61));

            Toggle("history");
            Until("des: \"蓝方胜\"");
            Tap("BtnDetail");
            Until("TxtResult: \"蓝方胜利\"");
            Until("TxtResult: \"2个支持,0个阻止,出征成功\"");
            Until("TxtNickname: \"玩家五\"");

            // A sender that no other row shows: its avatar is cached under its own id.
            Server.SetReply(226, "[{\"pid\":226,\"code\":0,\"totalCount\":1,\"list\":[{\"id\":51,\"r\":false,\"toPlayer\":1,\"fromPlayer\":9,\"createTime\":0,"
                + "\"fromPlayerHead\":\"" + Server.HttpHost + "/view/head/2.png\",\"toPlayerNickname\":\"游客\",\"fromPlayerNickname\":\"玩家九\",\"content\":\"欢迎来到阿瓦隆\"}]}]");
            Toggle("mail");
            Until("TxtMessage: \"欢迎来到阿瓦隆\"");
            // The head URL names 2.png, yet the cached file must be 9.png, the fromPlayer id.
            RunUntil(() => File.Exists(Path.Combine(Application.persistentDataPath, "9.png")), "sender's avatar cached");

            Toggle("guide");
            RunUntil(() => Example.Game.Find("guideDialog(Clone)") != null, "guide");
            // Its result isn't asserted; turning notice off first makes the next Toggle a real
            // change, so the notice dialog opens again.
            Do("toggle notice off");
            Toggle("notice");
            RunUntil(() => Example.Game.Find("noticeDialog(Clone)") != null, "notice");
        }
    }
}
