/*
 * Plays the room scene of the client against the test server. Each test logs the guest in, seats
 * five players with a pushed room packet, feeds the game its server packets and answers dialogs by
 * tapping. It then checks the screen text and the requests the server received. Packets are
 * written with single quotes and turned into JSON by J. Seats are indexed from 0 in packets and
 * object paths, while text on screen numbers them from 1. The client's requests are answered from
 * SetReply and read back with WaitFor, which hands each received packet out once.
 */
using System;
using System.Linq;
using com.avalon.constant;
using com.avalon.entity;
using com.game.utils;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The game in the room (scene 3): the server's pushes from GAME_PREPARED to the MVP result, and each answer the
    /// local player (the guest, player 1 on seat 1) gives through the game's dialogs, seats and buttons.
    /// </summary>
    public class GameFlowTests : GameTest
    {
        static Room Room() { return App.getRoom(App.APP_ID); }

        // JSON written with single quotes.
        static string J(string json) { return json.Replace('\'', '"'); }

        /// <summary>
        /// True while Find returns an object at the path, so waits built on it end when a dialog
        /// opens or closes.
        /// </summary>
        static bool Shown(string path) { return Example.Game.Find(path) != null; }

        /// <summary>
        /// Builds a player named 玩家 plus the id, on the seat index given; the watching guest gets
        /// index -1.
        /// </summary>
        static string PlayerJson(int id, int index)
        {
            return "{'id':" + id + ",'name':'玩家" + id + "','state':0,'sex':0,'leagueLevel':0,'league':0,'title':'','headImgUrl':'',"
                + "'online':true,'index':" + index + ",'avatarVO':{'fileName':'avatar1','id':1,'version':1}}";
        }

        /// <summary>
        /// Guest login (the guest is player 1), the lobby, then a JOIN_ROOM push seats players 1 to 5 on seats 1 to 5, or
        /// players 2 to 6 with the guest watching.
        /// </summary>
        void EnterRoom(bool watching = false)
        {
            ToLobby();
            // Player ids run from first to first+4 on indexes 0 to 4. Without watching, the guest
            // (id 1) sits on index 0, which the later tests treat as the own seat.
            int first = watching ? 2 : 1;
            string players = string.Join(",", Enumerable.Range(0, 5).Select(i => PlayerJson(first + i, i)));
            // The watching guest goes only in the viewers list; otherwise that list is empty.
            Server.Push(J("{'pid':1002,'code':0,'room':{'id':101,'name':'新手房1','pwd':'','des':'','type':0,'state':0,'level':1,"
                + "'league':0,'time':0,'totalTime':0,'tags':[],'viewers':[" + (watching ? PlayerJson(1, -1) : "") + "],'players':[" + players + "]}}"));
            RunUntil(() => Shown("Seats"), "room scene");
            Frames(2);
        }

        /// <summary>Pushes server packets in order and runs frames until the game has taken in the last.</summary>
        void Push(Func<bool> taken, params string[] packets)
        {
            // All packets are sent at once, and only the condition on the last one is waited for.
            // The last packet's text is the label passed to RunUntil.
            foreach (string packet in packets) Server.Push(J(packet));
            RunUntil(taken, packets[packets.Length - 1]);
        }

        /// <summary>The started game: prepared without role cards, started, the own role told.</summary>
        void Begin(Role role)
        {
            EnterRoom();
            // The wait ends when the account's role equals the role pushed in the 1033 packet,
            // which carries the enum as its int value.
            Push(() => App.getAccount(App.APP_ID).Role == role, "{'pid':1004,'time':15,'enableSelectRole':false}", "{'pid':1034}",
                "{'pid':1033,'role':" + (int)role + "}");
        }

        /// <summary>One mission from NEW_MISSION to its result, all by pushes: every seat approves the team.</summary>
        void Mission(int leader, string team, int result, int damage)
        {
            // size counts the seats in the team text, e.g. "2,3,4" gives 3. protect is size minus
            // damage, so damage 1 gives protect 2.
            int size = team.Split(',').Length;
            string votes = string.Join(",", Enumerable.Range(0, 5).Select(i => "{'index':" + i + ",'value':true}"));
            // The mission count is read before the pushes. The wait ends once one more mission
            // exists and its result is no longer PENDING.
            int count = Room().missionCount();
            Push(() => Room().missionCount() == count + 1 && Room().getCurrentMission().Result != GameResult.PENDING,
                "{'pid':1013}", "{'pid':1019,'leader':" + leader + "}", "{'pid':1003,'time':30}", "{'pid':1023,'member':[" + team + "]}",
                "{'pid':1021,'time':15}", "{'pid':1022,'vote':[" + votes + "]}", "{'pid':1012,'time':15}",
                "{'pid':1027,'result':" + result + ",'damage':" + damage + ",'protect':" + (size - damage) + "}");
        }

        [Fact]
        public void FivePlayerGameRunsFromPreparationToTheMvpResult()
        {
            EnterRoom();

            // Prepared: three cards of the five-player pool; one taken by another player, then one's own pick.
            Push(() => Shown("selectRoleDialog(Clone)"), "{'pid':1004,'time':15,'enableSelectRole':true}");
            string screen = Screen();
            Assert.Contains("TxtFlag1: \"2\"", screen);
            Assert.Contains("TxtFlag5: \"3\"", screen);
            // The visible role cards are the active objects named Roles[...], and each must be one
            // of the five roles of this pool.
            var cards = UnityEngine.Host.Objects().Where(go => go.activeInHierarchy && go.name.StartsWith("Roles[")).Select(go => go.GetComponent<com.avalon.mediator.component.SelectRoleItem>()).ToList();
            Assert.Equal(3, cards.Count);
            Assert.All(cards, card => Assert.Contains(card.GetRole(), new[] { Role.MERLIN, Role.PERCIVAL, Role.LOYAL, Role.MORGANA, Role.ASSASSIN }));
            // The first pick is refused with code 1.
            Server.SetReply(1015, J("[{'pid':1015,'code':1}]"));
            Assert.Equal("", Do("tap " + cards[0].name + "/SelectButton"));
            Assert.Contains("\"job\":" + (int)cards[0].GetRole(), Server.WaitFor(1015));
            RunUntil(() => Screen().Contains("已经被其他玩家选取"), "card taken hint");
            // The second WaitFor(1015) returns the second request, not the first again. Code 0
            // with job 5 accepts it, and the hint names the same card the own role shows after
            // role 5 is pushed.
            Server.SetReply(1015, J("[{'pid':1015,'code':0,'job':5}]"));
            Assert.Equal("", Do("tap " + cards[1].name + "/SelectButton"));
            Assert.Contains("\"job\":" + (int)cards[1].GetRole(), Server.WaitFor(1015));
            RunUntil(() => Screen().Contains("成功选择了派西维尔") && !Shown("selectRoleDialog(Clone)"), "card taken");

            // Started, with the fairy on seat 5; the own role card and the roles one sees.
            Push(() => Shown("showMyRoleDialog(Clone)"), "{'pid':1034,'fairy':4}", "{'pid':1033,'role':5}",
                "{'pid':1025,'roles':[{'index':0,'role':9},{'index':3,'role':9}]}");
            // Role 9 on index 3 of the 1025 packet makes that player MERLIN_OR_MORGANA, shown on
            // that seat as a short label.
            RunUntil(() => Room().findPlayerFromPresentByIndex(3).Role == Role.MERLIN_OR_MORGANA, "roles seen");
            screen = Screen();
            Assert.Contains("showMyRoleDialog(Clone)/RoleImage: <派西维尔>", screen);
            Assert.Contains("RolePanel/RoleImage: <派西维尔>", screen);
            Assert.Contains("SeatMediators[3]/roleItem/Txtrole: \"莫梅\"", screen);
            // fairy 4 in the 1034 packet puts the fairy mark on SeatMediators[4] only.
            Assert.True(Shown("SeatMediators[4]/fairy"));
            Assert.False(Shown("SeatMediators[3]/fairy"));

            // Mission 1: speaking in turn with the clock kept in step with the server's.
            Push(() => Shown("SeatMediators[1]/leader"), "{'pid':1013}", "{'pid':1019,'leader':1}");
            // Player 1 is the guest on index 0, so its speaking turn shows the speaker mark there
            // and both speaking buttons.
            Push(() => Shown("SeatMediators[0]/Speaker"), "{'pid':1016,'playerId':1,'time':60}");
            Assert.True(Shown("Input/GuoMaiButton") && Shown("Input/YanMaiButton"));
            // Leader 1 is the second seat, so the message names seat 2.
            Assert.Contains("SystemMessageText(Clone)/message: \"2号为本队队长\"", Screen());
            // The reply to the 1054 request sets the clock to 30 s. The wait holds until EventTime
            // has come down to that, and WaitFor then confirms the request was made.
            Server.SetReply(1054, J("[{'pid':1054,'time':30}]"));
            RunUntil(() => Room().EventTime <= 30, "time synchronized by the 10 s request");
            Assert.NotNull(Server.WaitFor(1054));
            Push(() => !Shown("SeatMediators[0]/Speaker"), "{'pid':1017,'playerId':1}");
            Assert.False(Shown("Input/GuoMaiButton"));

            // The captain (seat 2) picks seats 1 and 2; the team is voted on, approved by three.
            Push(() => Room().GetState().Id() == RoomState.VOTE, "{'pid':1003,'time':30}", "{'pid':1023,'member':[0,1]}", "{'pid':1021,'time':15}");
            Assert.True(Shown("voteDialog(Clone)"));
            // Members 0 and 1 frame SeatMediators[1] but not [2].
            Assert.True(Shown("SeatMediators[1]/memberFrame") && !Shown("SeatMediators[2]/memberFrame"));
            Push(() => !Shown("voteDialog(Clone)"), "{'pid':1022,'vote':[{'index':0,'value':true},{'index':1,'value':true},"
                + "{'index':2,'value':true},{'index':3,'value':false},{'index':4,'value':false}]}");
            // Three true votes on indexes 0 to 2 and two false on 3 and 4. The message names seats
            // 1,2,3 and 4,5, each being the index plus one.
            screen = Screen();
            Assert.Contains("SeatMediators[2]/vote: <同意>", screen);
            Assert.Contains("SeatMediators[3]/vote: <反对>", screen);
            Assert.Contains("message: \"出征队伍通过，4,5号玩家反对，1,2,3号玩家赞成\"", screen);

            // The expedition: the team members answer, the result flag goes up.
            Push(() => Shown("expeditionDialog(Clone)"), "{'pid':1012,'time':15}");
            // Result 2 with damage 0 gives the success image on the first flag.
            Push(() => Shown("expeditionResultDialog(Clone)"), "{'pid':1027,'result':2,'damage':0,'protect':2}");
            screen = Screen();
            Assert.Contains("expeditionResultDialog(Clone)/ImageResult: <出征成功>", screen);
            Assert.Contains("MissionInfo/MissionBar/flag1: <出征成功旗子>", screen);

            // The fairy on seat 5 checks seat 1 and hands the token on.
            Push(() => Shown("fairyNotificationDialog(Clone)"), "{'pid':1028,'index':4,'time':30}");
            // The 1029 packet moves the fairy from index 4 to target 0, and seat 5 then shows its
            // check of seat 1.
            Push(() => Shown("SeatMediators[0]/fairy"), "{'pid':1029,'fairy':4,'target':0}");
            Assert.Contains("SeatMediators[4]/check/TxtCheckResult: \"验1\"", Screen());
            Assert.False(Shown("SeatMediators[4]/fairy"));

            // Two more missions by pushes, one failed; then the assassin kills seat 3.
            Mission(2, "2,3,4", 1, 1);
            Mission(3, "0,2", 2, 0);
            // Result 1 with one damage marks the second flag as failed; result 2 marks the third
            // as won.
            screen = Screen();
            Assert.Contains("MissionInfo/MissionBar/flag2: <出征失败旗帜>", screen);
            Assert.Contains("MissionInfo/MissionBar/flag3: <出征成功旗子>", screen);
            Push(() => Shown("assassinaNotificationDialog(Clone)"), "{'pid':1048,'roles':[{'index':3,'role':3},{'index':4,'role':6}],'time':30}");
            // 1030 with index 2 puts the out mark on the third seat.
            Push(() => Shown("SeatMediators[2]/outFlag"), "{'pid':1030,'index':2}");

            // Game over: Merlin (seat 3) was killed, red wins; the red seats are the MVP candidates, seat 5 is the MVP.
            Push(() => Shown("GameOverNotificationDialog(Clone)"), "{'pid':1018,'result':3,'time':30,'roles':[{'index':0,'role':5},"
                + "{'index':1,'role':7},{'index':2,'role':1},{'index':3,'role':3},{'index':4,'role':6}]}");
            // Only players 4 and 5, on indexes 3 and 4, are offered, never the guest. Index 2,
            // sent with role 1, now shows its short label.
            screen = Screen();
            Assert.Contains("GameOverNotificationDialog(Clone)/banner: <正派失败>", screen);
            Assert.Contains("MVPVoteItem(Clone)/TxtNickname: \"玩家4\"", screen);
            Assert.Contains("MVPVoteItem(Clone)/TxtNickname: \"玩家5\"", screen);
            Assert.DoesNotContain("MVPVoteItem(Clone)/TxtNickname: \"玩家1\"", screen);
            Assert.Contains("SeatMediators[2]/roleItem/Txtrole: \"梅\"", screen);
            // mvp 4 is index 4, shown as player 5 on seat 5. The result closes the game-over
            // dialog, returns the room to IDLE and brings back the ready button.
            Push(() => Shown("MVPVoteResultDialog(Clone)"), "{'pid':1068,'mvp':4}");
            screen = Screen();
            Assert.Contains("MVPVoteResultDialog(Clone)/message: \"玩家5(5号)\"", screen);
            Assert.False(Shown("GameOverNotificationDialog(Clone)"));
            Assert.Equal(RoomState.IDLE, Room().GetState().Id());
            Assert.True(Shown("Input/_readyButton"));
        }

        [Fact]
        public void SpectatorGetsTheGameStartNoticeInsteadOfTheRoleCards()
        {
            EnterRoom(true);
            // The 1004 packet that opens role selection for a seated player gives a watcher only
            // the start notice.
            Push(() => Shown("GameStartDialog(Clone)"), "{'pid':1004,'time':15,'enableSelectRole':true}");
            Assert.False(Shown("selectRoleDialog(Clone)"));
            // The game start sound ends while the app is paused; the countdown after the pause still plays.
            Loom.getInstance().pause = true;
            Frames(40);
            Loom.getInstance().pause = false;
            RunUntil(() => !Shown("GameStartDialog(Clone)"), "the notice closes by itself");
            // The wait reads the clip of the BaseAudioSource object, so it ends once the countdown
            // clip is the one loaded.
            RunUntil(() => Example.Game.Find("BaseAudioSource").GetComponent<AudioSource>().clip.name == "倒计时", "the countdown sound");
        }

        [Fact]
        public void CaptainPicksSeatsUpToTheMissionSizeAndCommitsTheTeam()
        {
            Begin(Role.MERLIN);
            // Leader 0 is the guest's own seat, so the commit button appears for it after 1003.
            Push(() => Shown("Input/commitButton"), "{'pid':1013}", "{'pid':1019,'leader':0}", "{'pid':1003,'time':30}");
            Assert.Contains("你是本次队长，请选择本队出征队员。", Screen());
            Assert.Equal("", Do("tap commitButton"));
            Assert.Contains("请选择2名出征队员", Screen());
            // Of three seat taps only the first two are framed; the third, over the size of 2,
            // gives the limit hint.
            foreach (int seat in new[] { 1, 2, 3 }) Assert.Equal("", Do("tap SeatMediators[" + seat + "]/sitdownButton"));
            Assert.Contains("本次出征只能选择2名队员", Screen());
            Assert.True(Shown("SeatMediators[2]/memberFrame") && !Shown("SeatMediators[3]/memberFrame"));

            // The request sends the chosen indexes as the string "1,2", which the reply echoes.
            Server.SetReply(1032, J("[{'pid':1032,'code':0,'index':'1,2'}]"));
            Assert.Equal("", Do("tap commitButton"));
            Assert.Contains("\"index\":\"1,2\"", Server.WaitFor(1032));
            RunUntil(() => !Shown("Input/commitButton"), "commit button hidden");
            Assert.True(Shown("SeatMediators[1]/memberFrame") && Shown("SeatMediators[2]/memberFrame"));

            // A pushed 1032 with code 1 carries the count the hint asks for, and pid 8 gives the
            // repeated-submit hint.
            Push(() => Screen().Contains("请选择3名出征队员"), "{'pid':1032,'code':1,'count':3}");
            Push(() => Screen().Contains("请不要重复提交"), "{'pid':8}");
        }

        [Fact]
        public void VoterAnswersTheTeamInTheVoteDialog()
        {
            Begin(Role.MERLIN);
            Push(() => Shown("voteDialog(Clone)"), "{'pid':1013}", "{'pid':1019,'leader':1}", "{'pid':1003,'time':30}", "{'pid':1023,'member':[1,2]}",
                "{'pid':1021,'time':15}");
            // Leader 1 with members 1 and 2 appear in the message as seats 2 and 3.
            Assert.Contains("SystemMessageText(Clone)/message: \"本轮出征队伍2,3号,请投票表决\"", Screen());
            // Vote reply code 1 gives the repeated-vote hint and closes the dialog. The no
            // button's request holds value false.
            Server.SetReply(1011, J("[{'pid':1011,'code':1}]"));
            Assert.Equal("", Do("tap voteDialog(Clone)/noButton"));
            Assert.Contains("\"value\":false", Server.WaitFor(1011));
            RunUntil(() => Screen().Contains("不能重复投票"), "repeated vote hint");
            Assert.False(Shown("voteDialog(Clone)"));
        }

        [Fact]
        public void TeamMemberGoesOnTheExpeditionAndBlueCannotFail()
        {
            Begin(Role.MERLIN);
            Push(() => Shown("expeditionDialog(Clone)"), "{'pid':1013}", "{'pid':1019,'leader':1}", "{'pid':1003,'time':30}", "{'pid':1023,'member':[0,1]}",
                "{'pid':1012,'time':15}");
            Assert.True(Shown("Input/GuoMaiButton"));
            // Member 0 is the guest. As MERLIN, its no answer only shows a hint and keeps the
            // dialog; the single 1026 packet in Received at the end shows nothing was sent for it.
            Assert.Equal("", Do("tap expeditionDialog(Clone)/noButton"));
            Assert.Contains("蓝方玩家必须同意出征", Screen());
            Assert.True(Shown("expeditionDialog(Clone)"));
            Server.SetReply(1026, J("[{'pid':1026,'code':1}]"));
            Assert.Equal("", Do("tap expeditionDialog(Clone)/yesButton"));
            Assert.Contains("\"expedition\":true", Server.WaitFor(1026));
            RunUntil(() => Screen().Contains("已经执行过出征"), "repeated expedition hint");
            Assert.False(Shown("expeditionDialog(Clone)"));
            Assert.Single(Server.Received, line => line.Contains("\"pid\":1026"));
        }

        [Fact]
        public void FairyPicksASeatAndSeesItsRole()
        {
            Begin(Role.MERLIN);
            // Fairy index 0 is the guest, so the room goes to the FAIRY state and a seat tap
            // chooses whom to check.
            Push(() => Room().GetState().Id() == RoomState.FAIRY, "{'pid':1028,'index':0,'time':30}");
            Assert.Equal("", Do("tap SeatMediators[3]/sitdownButton"));
            Assert.Contains("FairyCheckDialog(Clone)/txtDes: \"确定要查验4号玩家吗？\"", Screen());
            // Code 0 returns role 3 for index 3, shown on that seat as 莫.
            Server.SetReply(1046, J("[{'pid':1046,'code':0,'index':3,'role':3}]"));
            Assert.Equal("", Do("tap FairyCheckDialog(Clone)/yesButton"));
            Assert.Contains("\"index\":3", Server.WaitFor(1046));
            RunUntil(() => Screen().Contains("SeatMediators[3]/roleItem/Txtrole: \"莫\""), "checked role shown");
            Assert.False(Shown("FairyCheckDialog(Clone)"));

            // Code 1 refuses the check of index 2 with the former-fairy hint.
            Server.SetReply(1046, J("[{'pid':1046,'code':1}]"));
            Do("tap SeatMediators[2]/sitdownButton");
            Assert.Equal("", Do("tap FairyCheckDialog(Clone)/yesButton"));
            RunUntil(() => Screen().Contains("被验玩家曾经是湖中仙女，请查验其他玩家"), "former fairy hint");
        }

        [Fact]
        public void RedPlayerAsksToAssassinateAndTeammatesAgree()
        {
            Begin(Role.MORGANA);
            // Two 1013 packets and leader 1 bring up the assassinate request button for a MORGANA
            // player.
            Push(() => Shown("Input/_xiandaoButton"), "{'pid':1013}", "{'pid':1013}", "{'pid':1019,'leader':1}");
            // Index 0 in the 1049 reply marks the guest's own request, which only waits for
            // teammates. A pushed 1049 with index 4 asks the guest to agree instead.
            Server.SetReply(1049, J("[{'pid':1049,'code':0,'index':0}]"));
            Assert.Equal("", Do("tap _xiandaoButton"));
            Assert.NotNull(Server.WaitFor(1049));
            RunUntil(() => Screen().Contains("请等待同伴同意"), "wait for the teammates hint");
            Assert.False(Shown("agreeAssassinateDialog(Clone)"));

            Push(() => Shown("agreeAssassinateDialog(Clone)"), "{'pid':1049,'code':0,'index':4}");
            Assert.Contains("agreeAssassinateDialog(Clone)/message: \"5号同伴请求掀刀\"", Screen());
            // The 1047 reply with index 0 and yon 1 names seat 1 as agreeing; the request carries
            // agree 1.
            Server.SetReply(1047, J("[{'pid':1047,'index':0,'yon':1}]"));
            Assert.Equal("", Do("tap agreeAssassinateDialog(Clone)/yesButton"));
            Assert.Contains("\"agree\":1", Server.WaitFor(1047));
            RunUntil(() => Screen().Contains("1号玩家同意掀刀"), "agreement hint");

            // Code 1 refuses a second request as too soon.
            Server.SetReply(1049, J("[{'pid':1049,'code':1}]"));
            Assert.Equal("", Do("tap _xiandaoButton"));
            RunUntil(() => Screen().Contains("已经申请过下刀，请3分钟后再次申请"), "asked too soon hint");
        }

        [Fact]
        public void AssassinPicksASeatToKill()
        {
            Begin(Role.ASSASSIN);
            Push(() => Shown("assassinaNotificationDialog(Clone)"), "{'pid':1048,'roles':[{'index':0,'role':6},{'index':3,'role':3}],'time':30}");
            // Tapping index 1 asks about seat 2, its index plus one.
            Assert.Equal("", Do("tap SeatMediators[1]/sitdownButton"));
            Assert.Contains("assassinateDialog(Clone)/message: \"确定要刺杀2号玩家吗？\"", Screen());
            Assert.Equal("", Do("tap assassinateDialog(Clone)/yesButton"));
            // The kill request carries index 1. Only the pushed 1030 then marks the seat out and
            // posts the message.
            Assert.Contains("\"index\":1", Server.WaitFor(1030));
            Push(() => Shown("SeatMediators[1]/outFlag"), "{'pid':1030,'index':1}");
            Assert.Contains("SystemMessageText(Clone)/message: \"2号被刺杀\"", Screen());
            Assert.False(Shown("assassinateDialog(Clone)"));
        }

        [Fact]
        public void PlayerVotesForAnMvpOfTheWinningSide()
        {
            Begin(Role.MORGANA);
            Push(() => Shown("GameOverNotificationDialog(Clone)"), "{'pid':1018,'result':2,'time':30,'roles':[{'index':0,'role':3},"
                + "{'index':1,'role':7},{'index':2,'role':1},{'index':3,'role':6},{'index':4,'role':5}]}");
            string screen = Screen();
            Assert.Contains("GameOverNotificationDialog(Clone)/banner: <反派失败>", screen);
            // The MVP list holds seat 2 but not seat 4.
            Assert.Contains("MVPVoteItem(Clone)/TxtIndex: \"2\"", screen);
            Assert.DoesNotContain("MVPVoteItem(Clone)/TxtIndex: \"4\"", screen);
            // index1 0 and index2 1 in the reply appear as seat 1 voting for seat 2, and the
            // item's count becomes 1. The request carries index 1.
            Server.SetReply(1014, J("[{'pid':1014,'code':0,'index1':0,'index2':1}]"));
            Assert.Equal("", Do("tap MVPVoteItem(Clone)/BtnVote"));
            Assert.Contains("\"index\":1", Server.WaitFor(1014));
            RunUntil(() => Screen().Contains("MVPVoteItem(Clone)/TxtCount: \"1\""), "vote counted");
            Assert.Contains("SystemMessageText(Clone)/message: \"1号玩家将MVP投给2号玩家\"", Screen());

            // Code 2 brings the repeated-vote hint.
            Server.SetReply(1014, J("[{'pid':1014,'code':2}]"));
            Assert.Equal("", Do("tap MVPVoteItem(Clone)/BtnVote"));
            RunUntil(() => Screen().Contains("不能重复投票"), "repeated MVP vote hint");
        }

        [Fact]
        public void MissionRecordListsTheMissionsWithTheirTeamsVotesAndResults()
        {
            Begin(Role.MERLIN);
            // Leader 1, team 1 and 2, result 1 and damage 1 give one blocked and one going in the
            // title.
            Mission(1, "1,2", 1, 1);
            Assert.Equal("", Do("tap _recordButton"));
            string screen = Screen();
            Assert.Contains("recordMissionItem(Clone)/TxtTitle: \"第1次出征         1个阻止,1个出征         出征失败!\"", screen);
            // TeamMembers are indexed by seat: [1] has the leader image, [2] the member image and
            // [0] none. [4] shows the approval every seat gave in Mission.
            Assert.Contains("recordTeamItem(Clone)/TeamMembers[1]/leaderImage: <出征记录队长底>", screen);
            Assert.Contains("recordTeamItem(Clone)/TeamMembers[0]/leaderImage: <出征记录普通人底>", screen);
            Assert.Contains("recordTeamItem(Clone)/TeamMembers[2]/MemberImage: <出征记录出征成员底>", screen);
            Assert.False(Shown("recordTeamItem(Clone)/TeamMembers[0]/MemberImage"));
            Assert.Contains("recordTeamItem(Clone)/TeamMembers[4]/resultImage: <出征记录同意>", screen);
            Assert.Contains("recordTeamItem(Clone)/ImgResult: <通过>", screen);

            // A new 1013 push adds the second mission to the open record, waiting for its result.
            Push(() => Screen().Contains("TxtTitle: \"等待第2次出征结果\""), "{'pid':1013}");
            Assert.Equal("", Do("tap recordDialog(Clone)/closeButton"));
            // One frame runs after the close tap before the dialog is checked gone.
            Frames(1);
            Assert.False(Shown("recordDialog(Clone)"));
        }
    }
}
