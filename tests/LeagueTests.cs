/*
 * Drives the league screens end to end: each test reaches the lobby by guest login against the
 * in-process server, opens the league tab, then acts through taps, typed text and pushed server
 * messages. Each test checks both the screen text and the requests the client sent, picked out by
 * pid. With the shipped replies the player has no league and can browse, apply and create one.
 * With Chairman as the reply to pid 43 the tab opens on the player's own league. A reply has to be
 * set before ToLobby so that the first league query already gets it.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class LeagueTests : LobbyTest
    {
        /// <summary>
        /// Reply to the league query saying the player is in league 5 at level 5; with it the tab
        /// shows LeagueInfo with the save and create-room buttons instead of the list to join.
        /// </summary>
        const string Chairman = "[{\"pid\":43,\"code\":0,\"league\":{\"league\":5,\"levels\":5}}]";

        /// <summary>
        /// Without a league the tab lists league 5 with 8 members, and joining it sends pid 27
        /// naming that league.
        /// </summary>
        [Fact]
        public void WithoutALeagueBrowseApplyAndCreateOneWithAPhoto()
        {
            ToLobby();
            Toggle("Lobby/League");
            Assert.NotNull(Sent(43));
            Until("TxtCount: \"人数:8\"");
            Tap("BtnJoin");
            Assert.Contains("\"league\":5", Sent(27));
            Until("您已经发出申请，请等待公会管理回复");

            Tap("BtnCreate");
            Until("TxtDiamondCost: \"100创建\"");
            Tap("BtnCommit");
            // Committing before any name is entered is refused on the client with the 1-10 length
            // hint.
            Until("公会名称必须在1-10个字符");
            string photo = Convert.ToBase64String(File.ReadAllBytes(Path.Combine(Root, "Assets/StaticHost/view/league/league5.png")));
            // The photo arrives as the native GetPhoto callback carries it, the base64 of a PNG
            // shipped under the static host, and must go through the EditPhoto crop.
            Assert.Equal("", Do("send PlatFormUtils GetPhoto " + photo));
            Tap("EditPhoto(Clone)/OkButton");
            // The create request is read only after the crop dialog has gone, which is when it is
            // expected to carry the image field.
            RunUntil(() => Example.Game.Find("EditPhoto(Clone)") == null, "photo cropped");
            Do("type createLeague(Clone)/IFName 新公会");
            Do("type createLeague(Clone)/IFDes 一起来玩");
            Tap("BtnCommit");
            string create = Sent(80);
            Assert.Contains("\"name\":\"新公会\"", create);
            Assert.Contains("\"image\":\"", create);
            Assert.NotNull(Sent(43));
        }

        /// <summary>
        /// Each case is pid, code and hint; the server pushes a bare reply with that failing code
        /// and the matching hint has to appear on screen.
        /// </summary>
        [Fact]
        public void FailingCodesOfTheLeagueCommandsGiveTheirHints()
        {
            Server.SetReply(43, Chairman);
            ToLobby();
            Toggle("Lobby/League");
            Until("IFName: [input \"圆桌\"]");
            // A type line with no text empties the name field, so saving fails the 1-5 length
            // check before anything is sent.
            Do("type LeagueInfo(Clone)/IFName");
            Tap("SaveButton");
            Until("公会名称必须在1-5个字符");
            Tap("BtnCreateRoom");
            Tap("CreateLeagueRoomDialog(Clone)/BtnCreate");
            Until("房间名称必须在1-10个字符");
            string[] cases =
            {
                "27:1:公会已经解散", "27:2:您已经加入了公会，不能再加入其他公会",
                "80:1:积分不足，不能创建公会", "80:2:钻石不足，请去充值", "80:3:公会名称不能小于5个字符或大于10个字符",
                "80:4:公会宣言不能小于5个字符或大于60个字符", "80:5:您已经加入了公会，不能再加入其他公会",
                "90:1:您没有权限创建房间", "90:3:钻石不足，请去充值", "90:4:房间名称不能小于5个字符或大于20个字符",
                "90:5:房间描述不能小于5个字符或大于50个字符", "90:8:密码不能大于8个字符",
                "79:1:您没有加入公会", "79:2:您的权限不足", "79:4:名称不能少于5个字符，大于10个字符",
                "79:5:公会宣言不能少于5个字符，大于60个字符",
                "81:1:您没有权限", "81:2:对方积分不足，不能授权主席", "81:3:对方不是公会成员",
                "26:2:对方积分不足，不能转让公会", "26:3:对方已不在公会",
                "89:1:您已经退出公会", "62:1:你还没有加入公会，请先加入公会", "62:2:网络异常",
            };
            foreach (string c in cases)
            {
                // For "80:2:钻石不足，请去充值" the parts are "80", "2" and the hint, and the pushed line
                // is {"pid":80,"code":2}.
                string[] parts = c.Split(':');
                // The previous hint dialog has to close on its own within ten seconds first, so
                // that Until finds the new hint rather than the old one still on screen.
                RunUntil(() => Example.Game.Find("hintInfoDialog(Clone)") == null, "hint closed");
                Server.Push("{\"pid\":" + parts[0] + ",\"code\":" + parts[1] + "}");
                Until(parts[2]);
            }
        }

        /// <summary>
        /// The steps run in order, each leaving the state the next relies on: the room created with
        /// pid 90 moves the level shown to 中级房 and the diamonds to 40, and the member list has to
        /// be open before a member is changed or taken out.
        /// </summary>
        [Fact]
        public void ChairmanEditsCreatesARoomAndManagesMembersRequestsAndQuits()
        {
            Server.SetReply(43, Chairman);
            ToLobby();
            Toggle("Lobby/League");
            // In a league, opening the tab also sends pid 62 for league 5.
            Assert.Contains("\"league\":5", Sent(62));
            Until("IFName: [input \"圆桌\"]");
            Until("TxtLevel: \"初级房\"");
            // The emblem is a texture, not text, so the test polls the RawImage instead of the
            // screen.
            RunUntil(() => Example.Game.Find("LeagueIcon").GetComponent<RawImage>().texture != null, "emblem loaded");
            Do("type LeagueInfo(Clone)/IFDes 新宣言");
            Tap("SaveButton");
            Assert.Contains("\"des\":\"新宣言\"", Sent(79));
            Until("更新成功");

            Tap("BtnCreateRoom");
            Until("TxtCreateCost: \"10创建\"");
            Do("type CreateLeagueRoomDialog(Clone)/InputFieldName 公会二房");
            Do("type CreateLeagueRoomDialog(Clone)/InputFieldDes 一起玩");
            Tap("CreateLeagueRoomDialog(Clone)/BtnCreate");
            Assert.Contains("\"name\":\"公会二房\"", Sent(90));
            Until("TxtLevel: \"中级房\"");
            Until("TxtDiamonds: \"40\"");

            Tap("MemberListButton");
            Until("leagueLevel: \"职务:白银\"");
            Tap("MemberItem(Clone)#2/ViewInfo");
            Assert.Contains("\"id\":2", Sent(3));
            Until("TxtScore: \"900\"");
            // Picking option 1 in the level dropdown sends level 3 with pid 26, and the member row
            // then reads 黄金.
            Assert.Equal("", Do("set DDLevel 1"));
            Assert.Contains("\"level\":3", Sent(26));
            Until("leagueLevel: \"职务:黄金\"");
            Tap("BtnTake");
            // The take request carries id 62, not the player id 2 that the info request used.
            Assert.Contains("\"id\":62", Sent(81));
            RunUntil(() => !Screen().Contains("玩家二"), "member removed");

            // Two requests are queued, so after the first is accepted with op 1, 玩家四 becomes
            // RequestItem #1 for the refusal with op 0.
            Server.SetReply(66, "[{\"pid\":66,\"code\":0,\"list\":[{\"id\":71,\"sex\":1,\"nickname\":\"玩家三\",\"player\":3,\"levels\":0,\"headImgUrl\":\"\"},{\"id\":72,\"sex\":0,\"nickname\":\"玩家四\",\"player\":4,\"levels\":0,\"headImgUrl\":\"\"}]}]");
            Tap("RequestListButton");
            Until("Nickname: \"玩家四\"");
            Tap("RequestItem(Clone)#1/ViewInfo");
            Tap("BtnAccept");
            Assert.Contains("\"op\":1", Sent(82));
            RunUntil(() => !Screen().Contains("玩家三"), "request handled");
            Tap("RequestItem(Clone)#1/ViewInfo");
            Tap("BtnRefuse");
            Assert.Contains("\"op\":0", Sent(82));

            // An empty reply to pid 1002, so the join of room 501 is only checked as sent.
            Server.SetReply(1002, "[]");
            Tap("LeagueRoomItem(Clone)/BtnSend");
            Assert.Contains("\"roomId\":501", Sent(1002));

            // The chairman's first quit only warns; no keeps the league, and only a second quit
            // confirmed with yes sends pid 89.
            Tap("QuitBtn");
            Until("主席退出公会，将解散公会");
            Tap("noButton");
            Tap("QuitBtn");
            Tap("yesButton");
            Assert.NotNull(Sent(89));
            Assert.NotNull(Sent(43));

        }
    }
}
