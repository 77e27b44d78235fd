/*
 * Drives the room scene of a running game: tests either push a JOIN_ROOM reply built by the static
 * JSON helpers through EnterRoom or join from the lobby list, then tap the room's views and check
 * the packets sent and the screen text. The builders compose one another, so PlayerJson's field
 * order reaches the room replies and the exact-text Replace calls made on them. Server.SetReply
 * stores the answer to a request ahead of the tap that sends it, Server.Push delivers packets
 * nobody asked for, and $HTTP_HOST must become Server.HttpHost before player JSON reaches the
 * client.
 */
using System.IO;
using com.avalon.constant;
using com.avalon.entity;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The room (scene 3): joining, seats, talk and the social actions, each through the room's own views.
    /// </summary>
    public class RoomTests : GameTest
    {
        // A player entry as the server writes it ($HTTP_HOST is filled in by EnterRoom).
        protected static string PlayerJson(int id, string name, int index, int state = 0, int league = 0, int leagueLevel = 0)
        {
            // Viewers use index -1 and seated players their 0-based seat; e.g. PlayerJson(1, "游客",
            // 2) is the guest on the third seat. The literal $HTTP_HOST stays in the avatar URL,
            // so callers that push the result themselves must replace it, as the viewer and hop
            // tests do. state is written right before sex, which lets GameRoomReply's Replace tell
            // the room's state from the players'.
            return "{\"id\":" + id + ",\"name\":\"" + name + "\",\"state\":" + state + ",\"sex\":0,\"leagueLevel\":" + leagueLevel + ",\"league\":" + league + ","
                + "\"title\":\"\",\"headImgUrl\":\"$HTTP_HOST/view/head/1.png\",\"avatarVO\":{\"fileName\":\"skin1\",\"id\":1,\"version\":1},"
                + "\"online\":true,\"index\":" + index + "}";
        }

        // A JOIN_ROOM (1002) reply: room 101 "新手房1" waiting for players; the guest (id 1) watches, the given players sit.
        protected static string RoomReply(string players = null, string viewers = null, int league = 0, int type = 2, int id = 101)
        {
            // The name follows the id: 101 gives 新手房1 and 102 gives 新手房2. Null for viewers or
            // players uses the defaults, but an empty string is not null and yields an empty list,
            // which is how a seated guest is kept out of the viewers.
            return "{\"pid\":1002,\"code\":0,\"room\":{\"id\":" + id + ",\"name\":\"新手房" + (id - 100) + "\",\"pwd\":\"\",\"des\":\"欢迎新手\","
                + "\"type\":" + type + ",\"state\":0,\"level\":1,\"league\":" + league + ",\"time\":0,\"totalTime\":0,\"tags\":[],"
                + "\"viewers\":[" + (viewers ?? PlayerJson(1, "游客", -1)) + "],"
                + "\"players\":[" + (players ?? PlayerJson(2, "玩家二", 0) + "," + PlayerJson(3, "玩家三", 1)) + "]}}";
        }

        // A room in its speaking turn (state 3, mission 1 led by seat 1): four players and the guest on seat 5, in game.
        protected static string GameRoomReply()
        {
            // Five players with state 7 on seats 0 to 4; the guest's entry is PlayerJson(1, "游客",
            // 4, 7), which one test swaps by exact text to give him another state.
            string players = PlayerJson(2, "玩家二", 0, 7) + "," + PlayerJson(3, "玩家三", 1, 7) + "," + PlayerJson(5, "玩家五", 2, 7) + ","
                + PlayerJson(6, "玩家六", 3, 7) + "," + PlayerJson(1, "游客", 4, 7);
            // The first Replace matches "state":0 only where level follows, i.e. the room's own
            // state, since player entries put sex after state. If RoomReply's text changes,
            // Replace finds nothing and leaves the room waiting, so these patterns must follow it.
            return RoomReply(players, "").Replace("\"state\":0,\"level\"", "\"state\":3,\"level\"")
                .Replace("\"time\":0,\"totalTime\":0", "\"time\":30,\"totalTime\":60,\"missionData\":[{\"teamData\":[{\"leader\":0}]}]");
        }

        /// <summary>
        /// From the start to the room: guest login, the lobby, then the server's JOIN_ROOM reply (1002) builds the room and
        /// opens scene 3.
        /// </summary>
        protected void EnterRoom(string joinRoomReplyJson)
        {
            ToLobby();
            // The placeholder is replaced here for all entries at once, so callers pass the
            // builders' raw output.
            Server.Push(joinRoomReplyJson.Replace("$HTTP_HOST", Server.HttpHost));
            RunUntil(() => Example.Game.Find("Seats") != null, "room scene");
            // Several tests read seats right after EnterRoom with no wait of their own, so these
            // frames run first.
            Frames(2);
        }

        [Fact]
        public void TappingARoomOfTheListJoinsIt()
        {
            ToLobby();
            // backgroud is the room list row and appears only once the list has arrived; tapping
            // it sends join request 1002 for room 101 with an empty password.
            RunUntil(() => Example.Game.Find("backgroud") != null, "room list");
            Assert.Equal("", Do("tap backgroud"));
            Assert.Contains("\"roomId\":101,\"password\":\"\"", Server.WaitFor(1002));
            RunUntil(() => Screen().Contains("TxtRoomName: \"新手房1\""), "room scene");
            string screen = Screen();
            Assert.Contains("roomState: \"等待游戏\"", screen);
            Assert.Contains("SeatMediators[0]/nickname: \"玩家二\"", screen);
            Assert.Contains("SeatMediators[1]/nickname: \"玩家三\"", screen);
            Assert.Contains("SeatMediators[2]/nickname: \"点击上座\"", screen);
            // Seat labels are 1-based, so SeatMediators[9] reads 10, and a free seat reads 点击上座.
            Assert.Contains("SeatMediators[9]/seatIndex: \"10\"", screen);
            // Only the guest watches, hence (1); the stored room id shows the join reply was
            // applied to the model and not only drawn.
            Assert.Contains("viewerCount: \"(1)\"", screen);
            Assert.Equal(101, App.getRoom(App.APP_ID).Id);
        }

        [Fact]
        public void ALockedRoomAsksThePasswordAndTheFailingCodesGiveTheirHints()
        {
            // The guest has no league and the room is no league room; he must still be asked.
            Server.SetReply(1057, "[{\"pid\":1057,\"roomList\":[{\"id\":105,\"name\":\"密室\",\"state\":0,\"level\":1,\"currentCount\":1,"
                + "\"des\":\"\",\"password\":\"abc\",\"league\":0,\"maxPlayerCount\":10}]}]");
            // Code 2 answers the join with the hint checked below, and the password dialog must be
            // gone afterwards.
            Server.SetReply(1002, "[{\"pid\":1002,\"code\":2}]");
            ToLobby();
            RunUntil(() => Example.Game.Find("backgroud") != null, "room list");
            Do("tap backgroud");
            RunUntil(() => Example.Game.Find("IFPassword") != null, "password dialog");
            Do("type IFPassword abd");
            Assert.Equal("", Do("tap yesButton"));
            Assert.Contains("\"roomId\":105,\"password\":\"abd\"", Server.WaitFor(1002));
            RunUntil(() => Screen().Contains("密码错误"), "wrong password hint");
            Assert.Null(Example.Game.Find("IFPassword"));

            // Code 1 gives the room-gone hint instead; no password is typed this time, since the
            // reply alone picks the hint, and the Lobby object is still there.
            Server.SetReply(1002, "[{\"pid\":1002,\"code\":1}]");
            Do("tap backgroud");
            RunUntil(() => Example.Game.Find("IFPassword") != null, "password dialog");
            Do("tap yesButton");
            RunUntil(() => Screen().Contains("房间已经不存在"), "room gone hint");
            Assert.NotNull(Example.Game.Find("Lobby"));
        }

        [Fact]
        public void AnInviteLinkFromTheNativeSideJoinsItsRoom()
        {
            ToLobby();
            // The native side's message goes to PlatFormUtils as openUrl with a room command; its
            // room_id 101 becomes the roomId of the join request.
            Assert.Equal("", Do("send PlatFormUtils openUrl room,room_id=101&inviter=7"));
            Assert.Contains("\"roomId\":101", Server.WaitFor(1002));
            RunUntil(() => Screen().Contains("TxtRoomName: \"新手房1\""), "room scene");
            // Config.OPEN_ROOM must be back to null once the room scene opens.
            Assert.Null(Config.OPEN_ROOM);
        }

        [Fact]
        public void SitDownGetReadyChangeSeatStandUpAndLeaveForTheLobby()
        {
            // The four replies are stored before entering: sitting gives seat index 2, ready
            // returns true, standing reports index 4, where the guest is after the push below, and
            // leaving returns an empty player list.
            Server.SetReply(1007, "[{\"pid\":1007,\"code\":0,\"index\":2,\"playerId\":1,\"isReady\":false}]");
            Server.SetReply(1005, "[{\"pid\":1005,\"playerId\":1,\"ready\":true}]");
            Server.SetReply(1008, "[{\"pid\":1008,\"index\":4}]");
            Server.SetReply(1038, "[{\"pid\":1038,\"playerList\":[]}]");
            EnterRoom(RoomReply());
            // A viewer has no ready button; it comes with sitting and goes again on standing up.
            Assert.Null(Example.Game.Find("_readyButton"));
            Assert.Equal("", Do("tap SeatMediators[2]/sitdownButton"));
            Assert.Contains("\"index\":2", Server.WaitFor(1007));
            RunUntil(() => Screen().Contains("SeatMediators[2]/nickname: \"游客\""), "seated on seat 3");
            // Sitting moves the guest out of the viewers, so the count drops from (1) to (0); a
            // fresh seat shows no ready mark.
            Assert.Contains("viewerCount: \"(0)\"", Screen());
            Assert.Null(Example.Game.Find("SeatMediators[2]/ready"));

            Assert.Equal("", Do("tap _readyButton"));
            Assert.Contains("\"ready\":true", Server.WaitFor(1005));
            RunUntil(() => Example.Game.Find("SeatMediators[2]/ready") != null, "ready mark");

            // The server moves the player: CHANGE_SEAT push.
            Server.Push("{\"pid\":1031,\"code\":0,\"oldIndex\":2,\"newIndex\":4,\"playerId\":1,\"isReady\":false}");
            // oldIndex 2 and newIndex 4 move the guest from the third seat to the fifth and free
            // the third.
            RunUntil(() => Screen().Contains("SeatMediators[4]/nickname: \"游客\""), "moved to seat 5");
            Assert.Contains("SeatMediators[2]/nickname: \"点击上座\"", Screen());

            Assert.Equal("", Do("tap XiaZuoButton"));
            Assert.NotNull(Server.WaitFor(1008));
            RunUntil(() => Screen().Contains("SeatMediators[4]/nickname: \"点击上座\""), "stood up");
            // Standing makes the guest a viewer again: (1) and no ready button.
            Assert.Contains("viewerCount: \"(1)\"", Screen());
            Assert.Null(Example.Game.Find("_readyButton"));

            Assert.Equal("", Do("tap _LeaveButton"));
            Assert.NotNull(Server.WaitFor(1038));
            RunUntil(() => Example.Game.Find("Lobby") != null, "back in the lobby");
        }

        [Fact]
        public void TheServersLeaveStopsTheGuestsPublishingInAGameSpeech()
        {
            // The guest's state 7 is swapped for 4 by exact text, so PlayerJson's output must
            // match or the guest keeps state 7.
            EnterRoom(GameRoomReply().Replace(PlayerJson(1, "游客", 4, 7), PlayerJson(1, "游客", 4, 4)));
            // Logged hands the log it collects to the action; a bare 1064 push must make the
            // client log its stopPublish call.
            Logged(log =>
            {
                Server.Push("{\"pid\":1064}");
                RunUntil(() => log.ToString().Contains("call stopPublish"), "publishing stopped");
            });
        }

        [Fact]
        public void ARefusedSeatGivesItsHint()
        {
            // Each refusal code carries its own number into the hint: code 1 with score 500, code
            // 2 with maxCount 5.
            Server.SetReply(1007, "[{\"pid\":1007,\"code\":1,\"score\":500}]");
            EnterRoom(RoomReply());
            Do("tap SeatMediators[2]/sitdownButton");
            RunUntil(() => Screen().Contains("对不起,本房间积分需要达到500分以上才能游戏"), "score hint");
            Server.SetReply(1007, "[{\"pid\":1007,\"code\":2,\"maxCount\":5}]");
            Do("tap SeatMediators[2]/sitdownButton");
            RunUntil(() => Screen().Contains("本房间只允许5人游戏"), "full room hint");
            // After both refusals the seat is still free.
            Assert.Contains("SeatMediators[2]/nickname: \"点击上座\"", Screen());
        }

        [Fact]
        public void ViewerListAndPresencePushes()
        {
            EnterRoom(RoomReply());
            Assert.Equal("", Do("tap viewerButton"));
            // One frame lets the viewer panel fill; at first the guest is its only row.
            Frames(1);
            Assert.Contains("ViewerPanel(Clone)/Content/ViewerItem(Clone)/TxtName: \"游客\"", Screen());

            // This push does not go through EnterRoom, so it replaces $HTTP_HOST itself; the
            // newcomer raises the count to (2) and adds an entering line to the talk.
            Server.Push("{\"pid\":1037,\"player\":" + PlayerJson(4, "新人", -1).Replace("$HTTP_HOST", Server.HttpHost) + "}");
            RunUntil(() => Screen().Contains("ViewerItem(Clone)/TxtName: \"新人\""), "newcomer listed");
            Assert.Contains("viewerCount: \"(2)\"", Screen());
            Assert.Contains("\"新人进入房间\"", Screen());

            // 1036 names the player by playerId: player 2 leaves seat 0 and a leaving line shows.
            Server.Push("{\"pid\":1036,\"playerId\":2}");
            RunUntil(() => Screen().Contains("SeatMediators[0]/nickname: \"点击上座\""), "player 2 left his seat");
            Assert.Contains("\"玩家二离开房间\"", Screen());

            // 1042 gives the bare id in player; the newcomer's row goes and the count returns to
            // (1).
            Server.Push("{\"pid\":1042,\"player\":4}");
            RunUntil(() => !Screen().Contains("TxtName: \"新人\""), "logged out viewer gone");
            Assert.Contains("viewerCount: \"(1)\"", Screen());

            // The offline mark follows PLAYER_TRUST (the stand-in shows it until a first update hides it).
            Server.Push("{\"pid\":1045,\"playerId\":3,\"online\":true}");
            RunUntil(() => Example.Game.Find("SeatMediators[1]/Online") == null, "online");
            Server.Push("{\"pid\":1045,\"playerId\":3,\"online\":false}");
            RunUntil(() => Example.Game.Find("SeatMediators[1]/Online") != null, "offline mark");
        }

        // The guest seated on seat 3 beside player 2, the room waiting.
        static string SeatedRoomReply()
        {
            // viewers is the empty string, so the guest is only on seat index 2 and nobody
            // watches.
            return RoomReply(PlayerJson(2, "玩家二", 0) + "," + PlayerJson(1, "游客", 2), "");
        }

        [Fact]
        public void IdleSpeakOnAndOff()
        {
            // 1009 and 1010 both answer with playerId 1, so the Speaker mark lands on the guest's
            // seat, SeatMediators[2].
            Server.SetReply(1009, "[{\"pid\":1009,\"playerId\":1}]");
            Server.SetReply(1010, "[{\"pid\":1010,\"playerId\":1}]");
            EnterRoom(SeatedRoomReply());
            Assert.Null(Example.Game.Find("SeatMediators[2]/Speaker"));
            // The same button starts and stops talking; its SelectImage and DeselectImage children
            // show which state it is in.
            Assert.Equal("", Do("tap SpeakInIdleButton"));
            Assert.NotNull(Server.WaitFor(1009));
            RunUntil(() => Example.Game.Find("SeatMediators[2]/Speaker") != null, "speaking");
            Assert.NotNull(Example.Game.Find("SpeakInIdleButton/SelectImage"));

            Assert.Equal("", Do("tap SpeakInIdleButton"));
            Assert.NotNull(Server.WaitFor(1010));
            RunUntil(() => Example.Game.Find("SeatMediators[2]/Speaker") == null, "silent");
            Assert.NotNull(Example.Game.Find("SpeakInIdleButton/DeselectImage"));
        }

        [Fact]
        public void MicQueueLineUpListAndLineDown()
        {
            // 1071 queues and 1072 leaves; the same LineupButton sends either, depending on
            // whether the guest is already queued.
            Server.SetReply(1071, "[{\"pid\":1071,\"code\":0,\"playerId\":1}]");
            Server.SetReply(1072, "[{\"pid\":1072,\"playerId\":1}]");
            EnterRoom(GameRoomReply());
            Assert.Equal("", Do("tap LineupButton"));
            Assert.NotNull(Server.WaitFor(1071));
            RunUntil(() => Screen().Contains("micListCount: \"(1)\""), "queued");
            // micButton opens the list; one frame later its single row is the guest.
            Assert.Equal("", Do("tap micButton"));
            Frames(1);
            Assert.Contains("MicItem(Clone)/TxtName: \"游客\"", Screen());

            Assert.Equal("", Do("tap LineupButton"));
            Assert.NotNull(Server.WaitFor(1072));
            RunUntil(() => Screen().Contains("micListCount: \"(0)\""), "left the queue");
            Assert.DoesNotContain("MicItem(Clone)", Screen());

            // Code 1 on a later line-up gives the used-up hint.
            Server.SetReply(1071, "[{\"pid\":1071,\"code\":1}]");
            Do("tap LineupButton");
            RunUntil(() => Screen().Contains("本轮已经用完所有排麦次数"), "no more turns hint");
        }

        [Fact]
        public void SpeakingInTurnExtendMuteAndEndTheTurn()
        {
            // The extension reply grants 30 to seat index 4, the guest, who is shown to players as
            // number 5.
            Server.SetReply(1062, "[{\"pid\":1062,\"code\":0,\"index\":4,\"time\":30}]");
            EnterRoom(GameRoomReply());
            // There is no end-turn button before the guest's own turn starts.
            Assert.Null(Example.Game.Find("GuoMaiButton"));
            // Player 2 stops speaking while his costume is still downloading: the late load shows nothing and throws nothing.
            Assert.DoesNotContain("NullReferenceException", Logged(log =>
            {
                // 1016 starts player 2's turn and 1017 ends it at once; the wait below then lets
                // his skin1 bundle finish, so its late arrival falls inside the logged span.
                Server.Push("{\"pid\":1016,\"playerId\":2,\"time\":60}");
                Server.Push("{\"pid\":1017,\"playerId\":2}");
                // findPlayerFromPresentByIndex(0) is player 2, and the wait ends only when his
                // bundle file exists.
                RunUntil(() => File.Exists(App.getRoom(App.APP_ID).findPlayerFromPresentByIndex(0).Avatar.AssetBundlePath()), "costume downloaded");
            }));
            // The guest's own 1016 sets the time to 60 and brings up GuoMaiButton.
            Server.Push("{\"pid\":1016,\"playerId\":1,\"time\":60}");
            RunUntil(() => Example.Game.Find("GuoMaiButton") != null, "my turn");

            Assert.Equal("", Do("tap YanMaiButton"));
            Assert.NotNull(Server.WaitFor(1062));
            RunUntil(() => Screen().Contains("5号玩家使用了延麦功能，增加了发言时间"), "extended");
            // 90 is the 60 from the guest's 1016 push plus the 30 of the 1062 reply.
            Assert.Equal(90, App.getRoom(App.APP_ID).EventTime);
            // Codes 1 and 2 of the same request give the two refusal hints.
            Server.SetReply(1062, "[{\"pid\":1062,\"code\":1}]");
            Do("tap YanMaiButton");
            RunUntil(() => Screen().Contains("你已使用完加麦次数"), "no more extensions hint");
            Server.SetReply(1062, "[{\"pid\":1062,\"code\":2}]");
            Do("tap YanMaiButton");
            RunUntil(() => Screen().Contains("你的玩品分小于0，不能加麦"), "low score hint");

            // Muting is checked straight after the tap, with no request awaited, so the client
            // sets it at once.
            Assert.Equal("", Do("tap SpeakInGameButton"));
            Assert.True(App.getAccount(App.APP_ID).IsMute);
            Assert.NotNull(Example.Game.Find("SpeakInGameButton/DeselectImage"));

            // The end-turn button sends in the speaking turn.
            Assert.Equal("", Do("tap GuoMaiButton"));
            // The button goes once the 1017 for player 1 comes back.
            Assert.NotNull(Server.WaitFor(1017));
            Server.Push("{\"pid\":1017,\"playerId\":1}");
            RunUntil(() => Example.Game.Find("GuoMaiButton") == null, "turn over");
        }

        [Fact]
        public void ChatThroughTheTouchKeyboard()
        {
            // The 1024 reply echoes the typed line as from player 1, the guest.
            Server.SetReply(1024, "[{\"pid\":1024,\"msg\":\"大家好\",\"player\":1}]");
            EnterRoom(RoomReply());
            // sendButton opens the touch keyboard and key types into it; a frame passes before the
            // 1024 request is read.
            Assert.Equal("", Do("tap Input/sendButton"));
            Assert.Equal("", Do("key 大家好"));
            Frames(1);
            Assert.Contains("\"msg\":\"大家好\"", Server.WaitFor(1024));
            // A spectator's line shows in the talk area.
            RunUntil(() => Screen().Contains("SystemMessageText(Clone)/message: \"大家好\""), "my line");
            // A viewer's line carries 观众 in the index field.
            Assert.Contains("SystemMessageText(Clone)/TxtIndex: \"观众\"", Screen());

            // A seated player's line also pops up over his seat.
            Server.Push("{\"pid\":1024,\"msg\":\"你好\",\"player\":2}");
            RunUntil(() => Screen().Contains("SeatMediators[0]/PopupMessage/text: \"你好\""), "bubble");
            Assert.Contains("SystemMessageText(Clone)/nickname: \"玩家二\"", Screen());
        }

        [Fact]
        public void BulletComment()
        {
            EnterRoom(RoomReply());
            // Typing the text and turning silver on make the request's type 2; the dialog is gone
            // one frame after sending.
            Assert.Equal("", Do("tap danmuButton"));
            Do("type TxtContent 加油");
            Do("toggle silver on");
            Assert.Equal("", Do("tap danmuDialog(Clone)/sendButton"));
            Assert.Contains("\"type\":2,\"msg\":\"加油\"", Server.WaitFor(1056));
            Frames(1);
            Assert.Null(Example.Game.Find("danmuDialog(Clone)"));
            // The pushed type 2 line shows in the cycling display as nickname(playerId): text,
            // here 游客(1), with the <danmu_bg2> background.
            Server.Push("{\"pid\":1056,\"type\":2,\"nickname\":\"游客\",\"message\":\"加油\",\"playerId\":1,\"sex\":0,\"headImgUrl\":\"\"}");
            RunUntil(() => Screen().Contains("TxtCyclingDisplay: \"<color=#f8934f>游客(1):</color> 加油\""), "bullet comment");
            Assert.Contains("<danmu_bg2>", Screen());
        }

        [Fact]
        public void BroadcastTheRoomAndHopToABroadcastRoom()
        {
            // Code 1 with remain 30 puts the 30-second wait into the hint.
            Server.SetReply(1055, "[{\"pid\":1055,\"code\":1,\"remain\":30}]");
            EnterRoom(SeatedRoomReply());
            Assert.Equal("", Do("tap kaihuanButton"));
            Assert.NotNull(Server.WaitFor(1055));
            RunUntil(() => Screen().Contains("请在30秒后再发送信息"), "too soon hint");

            // Another room's 开船 broadcast; the first hop finds the room gone, the second goes.
            Server.SetReply(1055, "[{\"pid\":1055,\"code\":0,\"room\":\"新手房2\",\"roomId\":102,\"count\":3}]");
            Do("tap kaihuanButton");
            RunUntil(() => Screen().Contains("新手房2房间已有3人上座，正火热开局中"), "broadcast line");
            // Code 3 on the 1067 hop gives the room-gone hint.
            Server.SetReply(1067, "[{\"pid\":1067,\"code\":3}]");
            Assert.Equal("", Do("tap BtnGo"));
            Assert.Contains("\"roomId\":102", Server.WaitFor(1067));
            RunUntil(() => Screen().Contains("房间不存在"), "room gone hint");

            // The successful hop's reply holds two packets, the 1067 result and a JOIN_ROOM reply
            // for room 102, whose name 新手房2 follows from id 102.
            Server.SetReply(1067, "[{\"pid\":1067,\"code\":0}," + RoomReply(id: 102).Replace("$HTTP_HOST", Server.HttpHost) + "]");
            Do("tap BtnGo");
            RunUntil(() => Screen().Contains("TxtRoomName: \"新手房2\""), "in room 102");

            // Now inside room 102, a broadcast for that same roomId gives the already-here hint
            // instead of another room change.
            Server.Push("{\"pid\":1055,\"code\":0,\"room\":\"新手房2\",\"roomId\":102,\"count\":3}");
            RunUntil(() => Example.Game.Find("BtnGo") != null, "broadcast line");
            Do("tap BtnGo");
            RunUntil(() => Screen().Contains("您已经在该房间"), "same room hint");
        }

        // The answers to the profile requests (H 3, H 23) for player 2.
        void ProfileReplies()
        {
            // totalGames 12, victoryGames 7 and playScore 95 are what the profile checks read;
            // diamond 8 is sent, yet the profile shows --.
            Server.SetReply(3, "[{\"pid\":3,\"code\":0,\"userInfo\":{\"id\":2,\"coin\":10,\"nickname\":\"玩家二\",\"sex\":1,\"charm\":3,\"score\":40,"
                + "\"totalGames\":12,\"victoryGames\":7,\"mvp\":1,\"diamond\":8,\"avatar\":1,\"title\":\"\",\"headImgUrl\":\"\",\"playScore\":95,"
                + "\"avatarVO\":{\"fileName\":\"skin1\",\"id\":1,\"version\":1}}}]");
            Server.SetReply(23, "[{\"pid\":23,\"code\":0,\"areCP\":false,\"areFriend\":false}]");
        }

        void OpenProfileOfSeat(int seat)
        {
            // On an occupied seat this tap opens that player's profile; the wait is for 12, the
            // totalGames from ProfileReplies, so ProfileReplies must run first.
            Assert.Equal("", Do("tap SeatMediators[" + seat + "]/sitdownButton"));
            RunUntil(() => Screen().Contains("TxtGameCount: \"12\""), "profile loaded");
        }

        // The guest as chairman (league level 5) of league 9, in its league room 101.
        static string ChairmanRoomReply()
        {
            // The guest stays a viewer; the room's league 9 matches his, and type 3 marks the room
            // kind.
            return RoomReply(viewers: PlayerJson(1, "游客", -1, 0, 9, 5), league: 9, type: 3);
        }

        [Fact]
        public void TheChairmanEditsHisLeagueRoom()
        {
            // The reply already carries the new name and level 2, which the room title then takes.
            Server.SetReply(1035, "[{\"pid\":1035,\"code\":0,\"id\":101,\"count\":2,\"round\":0,\"status\":0,\"name\":\"公会房\",\"des\":\"欢迎新手\","
                + "\"password\":\"\",\"level\":2,\"maxPlayerCount\":10}]");
            EnterRoom(ChairmanRoomReply());
            Assert.Equal("", Do("tap RoomSettingButton"));
            // The settings form opens filled with the current name.
            Assert.Contains("InputFieldName: [input \"新手房1\"]", Screen());
            Do("type InputFieldName 公会房");
            // Dropdown index 1 goes out as level 2.
            Do("set DropdownLevel 1");
            Assert.Equal("", Do("tap OkButton"));
            string sent = Server.WaitFor(1035);
            Assert.Contains("\"name\":\"公会房\",\"id\":101", sent);
            Assert.Contains("\"level\":2", sent);
            RunUntil(() => Screen().Contains("TxtRoomName: \"公会房\""), "renamed");

            Do("tap RoomSettingButton");
            // An empty name is refused at once: the hint is read with no wait.
            Do("type InputFieldName ");
            Do("tap OkButton");
            Assert.Contains("房间名称必须在1-10个字符", Screen());
            Do("tap CloseButton");
            Frames(1);
            // Each failing code is tried from a freshly opened form with the name left unchanged.
            foreach (string[] fail in new[] { new[] { "1", "您没有权限" }, new[] { "2", "系统房不能修改" } })
            {
                Server.SetReply(1035, "[{\"pid\":1035,\"code\":" + fail[0] + "}]");
                Do("tap RoomSettingButton");
                Do("tap OkButton");
                RunUntil(() => Screen().Contains(fail[1]), fail[1]);
            }
        }

        [Fact]
        public void KickAPlayer()
        {
            ProfileReplies();
            // taker 1 is the guest; the pushed line names him as the one who asked player 2 to
            // leave.
            Server.SetReply(1061, "[{\"pid\":1061,\"code\":0,\"playerId\":2,\"taker\":1}]");
            EnterRoom(ChairmanRoomReply());
            OpenProfileOfSeat(0);
            Assert.Equal("", Do("tap BtnTakeOut"));
            Assert.Contains("\"playerId\":2", Server.WaitFor(1061));
            RunUntil(() => Screen().Contains("SeatMediators[0]/nickname: \"点击上座\""), "seat freed");
            Assert.Contains("\"游客请玩家二离开房间\"", Screen());

            // The second try uses seat 1 because seat 0 is already empty.
            Server.SetReply(1061, "[{\"pid\":1061,\"code\":1}]");
            OpenProfileOfSeat(1);
            Do("tap BtnTakeOut");
            RunUntil(() => Screen().Contains("您没有权限执行此操作"), "refused");
        }

        [Fact]
        public void TakeAPlayersSeat()
        {
            ProfileReplies();
            // The reply frees seat index 1 with the guest as taker.
            Server.SetReply(1020, "[{\"pid\":1020,\"code\":0,\"index\":1,\"taker\":1}]");
            // The chairman sits on seat 3 and speaks; player 3 sits on seat 2.
            EnterRoom(RoomReply(PlayerJson(2, "玩家二", 0) + "," + PlayerJson(3, "玩家三", 1) + "," + PlayerJson(1, "游客", 2, 1, 9, 5), "", 9, 3));
            OpenProfileOfSeat(1);
            Assert.Equal("", Do("tap BtnTakeSeat"));
            Assert.Contains("\"index\":1", Server.WaitFor(1020));
            RunUntil(() => Screen().Contains("SeatMediators[1]/nickname: \"点击上座\""), "seat freed");
            Assert.Contains("\"玩家三被游客抱上树\"", Screen());
            // The displaced player leaves the seats and only he becomes a viewer.
            Room room = App.getRoom(App.APP_ID);
            // Exactly two presents remain, player 2 and the guest, and the guest's state id stays
            // 1, so the take does not move the taker.
            Assert.Null(room.findPlayerFromPresentById(3));
            Assert.NotNull(room.findPlayerFromViewer(3));
            Assert.Equal(2, room.getPresents().Count);
            Assert.Equal(1, App.getAccount(App.APP_ID).GetState().Id());
            Assert.Contains("viewerCount: \"(1)\"", Screen());

            // Failures are tried on seat 0, still held by player 2.
            foreach (string[] fail in new[] { new[] { "1", "权限不足" }, new[] { "2", "不能对游戏中的玩家夺座" } })
            {
                Server.SetReply(1020, "[{\"pid\":1020,\"code\":" + fail[0] + "}]");
                OpenProfileOfSeat(0);
                Do("tap BtnTakeSeat");
                RunUntil(() => Screen().Contains(fail[1]), fail[1]);
            }
        }

        [Fact]
        public void APlayersProfileAndItsFailure()
        {
            ProfileReplies();
            EnterRoom(RoomReply());
            OpenProfileOfSeat(0);
            // Opening a profile sends both requests: 3 with id 2 and 23 with player 2.
            Assert.Contains("\"id\":2", Server.WaitFor(3));
            Assert.Contains("\"player\":2", Server.WaitFor(23));
            string screen = Screen();
            Assert.Contains("TxtUsername: \"玩家二\"", screen);
            Assert.Contains("TxtVGameCount: \"7\"", screen);
            Assert.Contains("TxtPlayScore: \"95\"", screen);
            // Another player's diamonds read -- although the reply holds 8.
            Assert.Contains("TxtDiamond: \"--\"", screen);
            Do("tap BtnClose");

            // Code 1 on request 3 shows the network error hint, here opened from seat 1.
            Server.SetReply(3, "[{\"pid\":3,\"code\":1}]");
            Do("tap SeatMediators[1]/sitdownButton");
            RunUntil(() => Screen().Contains(MSG.NETWORK_ERROR), "network error hint");
        }

        [Fact]
        public void TagASuspectedRole()
        {
            ProfileReplies();
            EnterRoom(GameRoomReply());
            // Seat 0 starts with no tag.
            Assert.Null(Example.Game.Find("SeatMediators[0]/tagItem/roleImage"));
            OpenProfileOfSeat(0);
            // The tag list labels entry 3 莫 and entry 7 爪; selecting entry 3 sends tag 3.
            Assert.Contains("TagActionItemExts[3]/Txtrole: \"莫\"", Screen());
            Assert.Contains("TagActionItemExts[7]/Txtrole: \"爪\"", Screen());
            Assert.Equal("", Do("tap TagActionItemExts[3]/BtnSelect"));
            // No reply to 1053 is set, yet the seat's tag and the chosen sprite are checked right
            // away, so the client applies the tag itself.
            Assert.Contains("\"index\":0,\"tag\":3", Server.WaitFor(1053));
            Assert.Contains("SeatMediators[0]/tagItem/roleImage/Txtrole: \"莫\"", Screen());
            Assert.NotNull(Example.Game.Find("SeatMediators[0]/tagItem/roleImage"));
            Assert.Contains("TagActionItemExts[3]/roleImage: <标签>", Screen());
            // The chosen entry uses <标签> and the others <标签2>, as entry 0 shows.
            Assert.Contains("TagActionItemExts[0]/roleImage: <标签2>", Screen());

            // Tapping the chosen entry again sends tag 0 and removes the seat's tag.
            Do("tap TagActionItemExts[3]/BtnSelect");
            Assert.Contains("\"index\":0,\"tag\":0", Server.WaitFor(1053));
            Assert.Null(Example.Game.Find("SeatMediators[0]/tagItem/roleImage"));
        }

        [Fact]
        public void SendAFriendRequestAndAnswerOne()
        {
            ProfileReplies();
            EnterRoom(RoomReply());
            OpenProfileOfSeat(0);
            // hints[code - 1] is the hint for reply code code: code 1 gives the first, code 4 the
            // last; the index is copied to i before the lambda reads it.
            string[] hints = { "好友数量不能超过100", "已经发出申请", "不能加自己为好友", "你们已经是好友了" };
            for (int code = 1; code <= 4; code++)
            {
                Server.SetReply(1065, "[{\"pid\":1065,\"code\":" + code + "}]");
                Assert.Equal("", Do("tap BtnFriend"));
                Assert.Contains("\"playerId\":2", Server.WaitFor(1065));
                int i = code - 1;
                RunUntil(() => Screen().Contains(hints[i]), hints[i]);
            }

            // Player 3 asks; the answer goes out and its reply has a command.
            Server.SetReply(126, "[{\"pid\":126,\"code\":0,\"id\":55}]");
            Server.Push("{\"pid\":1065,\"code\":0,\"playerId\":3,\"id\":55,\"nickname\":\"玩家三\"}");
            RunUntil(() => Screen().Contains("\"玩家三请求加你好友\""), "request notice");
            Assert.Equal("", Do("tap BtnAccept"));
            Assert.Contains("\"id\":55,\"status\":2", Server.WaitFor(126));
            Frames(1);
            // Answering closes the notice one frame later.
            Assert.Null(Example.Game.Find("FriendRequestNoticeDialog(Clone)"));

            // The asker hears the answer.
            Server.Push("{\"pid\":1066,\"op\":0,\"nickname\":\"玩家三\"}");
            RunUntil(() => Screen().Contains("玩家三通过了你的好友请求"), "accepted hint");
            // op 0 gives the accepted hint, op 1 the refused one.
            Server.Push("{\"pid\":1066,\"op\":1,\"nickname\":\"玩家三\"}");
            RunUntil(() => Screen().Contains("玩家三拒绝了你的好友请求"), "refused hint");
        }

        [Fact]
        public void SendAGiftWithItsAnimation()
        {
            // The rose costs 10 diamonds and gives the receiver 5 diamonds and 2 charm, figures
            // the dialog and the talk line read below.
            string rose = "{\"id\":7,\"fileName\":\"rose\",\"prize\":5,\"cost\":10,\"charm\":2,\"version\":1,\"validate\":true,\"name\":\"玫瑰\",\"type\":1}";
            Server.SetReply(156, "[{\"pid\":156,\"code\":0,\"list\":[" + rose + "]}]");
            Server.SetReply(1063, "[{\"pid\":1063,\"code\":0,\"buffId\":7,\"player1\":2,\"player2\":1}]");
            ProfileReplies();
            EnterRoom(RoomReply());
            // The gift's bundle is downloaded where it is read.
            RunUntil(() => GiftListCtrl.GetInstance().GetGift(7).StatusIsValid(), "gift bundle downloaded");
            // The gift list comes with the room, and the wait ends once gift 7's bundle is valid
            // at this path.
            string bundle = Config.persistentDataPath + "/AssetBundle/Gift/rose";
            Assert.True(File.Exists(bundle));
            // Version 2 of the bundle replaces a longer file whole; a bundle the host lacks ends as a failed download.
            File.AppendAllText(bundle, "left over from version 1");
            rose = rose.Replace("\"version\":1", "\"version\":2");
            // Gift 8 is the same entry renamed to lily with id 8; the wait covers gift 8's load
            // and gift 7 reaching version 2, so neither is pending when the list is pushed again.
            Server.Push("{\"pid\":156,\"code\":0,\"list\":[" + rose + "," + rose.Replace("\"id\":7", "\"id\":8").Replace("rose", "lily") + "]}");
            RunUntil(() => GiftListCtrl.GetInstance().GetGift(8) != null && GiftListCtrl.GetInstance().GetGift(8).IsLoaded
                && GiftListCtrl.GetInstance().GetGift(7).CurrentVersionNum() == 2, "bundle updated");
            Assert.Equal(File.ReadAllBytes(Path.Combine(Root, "Assets/StaticHost/view/buff/AssetBundle/pc/rose")), File.ReadAllBytes(bundle));
            // A list holding only the rose drops gift 8.
            Server.Push("{\"pid\":156,\"code\":0,\"list\":[" + rose + "]}");
            RunUntil(() => GiftListCtrl.GetInstance().GetGift(8) == null, "list without the failed gift");
            // Thirty diamonds less the rose's cost of 10 leaves 20, the figure the dialog shows
            // after sending.
            App.getAccount(App.APP_ID).Diamonds = 30;
            OpenProfileOfSeat(0);
            Assert.Equal("", Do("tap BtnGift"));
            Frames(1);
            Assert.Contains("giftDialog(Clone)/TxtName: \"玩家二\"", Screen());
            Assert.Contains("GiftItem(Clone)/TxtCost: \"消耗钻石:10\"", Screen());
            Assert.Contains("GiftItem(Clone)/TxtPrizeDiamond: \"对方钻石:+5\"", Screen());
            Assert.Equal("", Do("tap BtnSend"));
            Assert.Contains("\"buffId\":7,\"playerId\":2", Server.WaitFor(1063));
            // The reply names player1 2 and player2 1; the rose animation plays in seat 0's
            // AnimContainer, where player 2 sits.
            RunUntil(() => Example.Game.Find("SeatMediators[0]/AnimContainer/rose(Clone)") != null, "gift animation on the seat");
            Assert.Contains("giftDialog(Clone)/TxtDiamond: \"20\"", Screen());
            Assert.Contains("\"游客送玫瑰给玩家二,玩家二魅力+2，钻石+5\"", Screen());

            Server.SetReply(1063, "[{\"pid\":1063,\"code\":1}]");
            Do("tap BtnSend");
            // Code 1 on a send shows the gone hint.
            RunUntil(() => Screen().Contains("对方已经离开房间"), "gone hint");
        }

        [Fact]
        public void TheRoleGuideOpensAndCloses()
        {
            EnterRoom(RoomReply());
            // BtnshowInfo opens the role guide and its BtnBg closes it, one frame after each tap.
            Assert.Equal("", Do("tap BtnshowInfo"));
            Frames(1);
            Assert.NotNull(Example.Game.Find("RoleInfoDialog(Clone)"));
            Assert.Equal("", Do("tap RoleInfoDialog(Clone)/BtnBg"));
            Frames(1);
            Assert.Null(Example.Game.Find("RoleInfoDialog(Clone)"));
        }
    }
}
