/*
 * Runs the client end to end against a fake server, with replies scripted per message id before
 * login. Each test reaches the login scene, taps the guest button and checks the text from
 * Screen().
 */
using com.avalon.constant;
using Xunit;

namespace Tests
{
    public class StartTests : GameTest
    {
        void ToLogin()
        {
            StartGame();
            Assert.NotNull(Server.WaitFor(229));
            RunUntil(() => Example.Game.Find("guestButton") != null, "login scene");
            Assert.Contains("TxtVersion: \"v1.0.0\"", Screen());
        }

        /// <summary>
        /// Builds one room entry as JSON; maxPlayerCount is always 10, matching the "(10人局)" suffix
        /// the tests expect on names.
        /// </summary>
        static string Room(int id, string name, int level, int players)
        {
            return "{\"id\":" + id + ",\"name\":\"" + name + "\",\"state\":0,\"level\":" + level + ",\"currentCount\":" + players
                + ",\"des\":\"\",\"password\":\"\",\"league\":0,\"maxPlayerCount\":10}";
        }

        [Fact]
        public void GuestLoginReachesTheLobbyRoomListAndTheLevelTogglesSwitchIt()
        {
            // Level 1 out of order: fuller rooms first, then lower id.
            Server.SetReply(1057, "[{\"pid\":1057,\"roomList\":[" + Room(103, "c", 1, 2) + "," + Room(201, "d", 2, 1) + ","
                + Room(101, "b", 1, 2) + "," + Room(102, "a", 1, 5) + "]}]");
            ToLogin();
            Assert.Equal("", Do("tap guestButton"));
            RunUntil(() => Screen().Contains("item_room_list"), "room list shown");
            Assert.NotNull(Server.WaitFor(2));
            Assert.NotNull(Server.WaitFor(1001));
            Assert.NotNull(Server.WaitFor(1057));
            string screen = Screen();
            // Expected level-1 order is a (5 players), then b (2 players, id 101), then c (2
            // players, id 103); d is level 2 and stays hidden.
            int a = screen.IndexOf("roomName: \"a(10人局)\""), b = screen.IndexOf("\"b(10人局)\""), c = screen.IndexOf("\"c(10人局)\"");
            Assert.True(a >= 0 && b > a && c > b, screen);
            Assert.DoesNotContain("\"d(", screen);

            Assert.Equal("", Do("toggle level2 on"));
            // One frame lets the toggle rebuild the list, so only level-2 room d shows.
            Frames(1);
            screen = Screen();
            Assert.Contains("roomName: \"d(10人局)\"", screen);
            Assert.DoesNotContain("\"a(", screen);
        }

        [Fact]
        public void RefusedGuestLoginShowsTheAccountForbiddenHint()
        {
            Server.SetReply(2, "[{\"pid\":2,\"code\":10}]");
            ToLogin();
            Do("tap guestButton");
            RunUntil(() => Screen().Contains(AvalonConstants.ACCOUNT_FORBIDDEN), "forbidden hint");
            // The guest button still existing shows the client stayed on the login scene after
            // code 10.
            Assert.NotNull(Example.Game.Find("guestButton"));
        }
    }
}
