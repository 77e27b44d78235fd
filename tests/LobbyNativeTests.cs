/*
 * Feeds in the callbacks that the native side would deliver to PlatFormUtils, through the host's
 * send command, and checks the requests that follow: WeChat and QQ logins, the device token, iOS
 * purchase verification and the phone-call hold. Each test stops at the login scene and drives
 * login itself.
 */
using System.IO;
using System.Text.Json.Nodes;
using com.avalon.constant;
using com.avalon.platform.utils;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The callbacks the native side sends to PlatFormUtils (UnitySendMessage), as the example's "send".</summary>
    public class LobbyNativeTests : LobbyTest
    {
        void ToLogin()
        {
            StartGame();
            RunUntil(() => Example.Game.Find("Login/TxtVersion") != null, "login scene");
        }

        [Fact]
        public void OnIosWeChatLoginSendsTheDeviceTokenAppleSignInYieldsNothingAndPurchasesAreVerified()
        {
            PlatFormCallUtils.getInstance();
            try
            {
                // Application.platform is static, so the iPhone setting is put back in finally
                // rather than carried into later tests.
                Application.platform = RuntimePlatform.IPhonePlayer;
                ToLogin();
                Tap("appleLoginButton");
                Frames(10);
                // Apple sign-in sends no pid 19 and leaves the login screen as it was.
                Assert.Null(Server.WaitFor(19, 0));
                Assert.NotNull(Example.Game.Find("appleLoginButton"));

                // The device token goes out with pid 25 only after the WeChat login, which sends
                // pid 1 and then pid 1001.
                Assert.Equal("", Do("send PlatFormUtils SetDevice device-token"));
                Assert.Equal("", Do("send PlatFormUtils EventFromWx {\"type\":1,\"code\":0,\"data\":{\"code\":\"wx-code\",\"state\":\"s\"}}"));
                Assert.Contains("wx-code", Sent(1));
                Assert.Contains("wx-token", Sent(1001));
                string device = Sent(25);
                Assert.Contains("device-token", device);
                RunUntil(() => Example.Game.Find("lobby_room_list(Clone)") != null, "lobby");

                // The callback text splits on underscores into transaction id, receipt and product
                // id, as the asserted fields tx1, receipt and diamond60 show; the shipped reply to
                // the verification reports a failed payment.
                Assert.Equal("", Do("send PlatFormUtils IOSPayCallback tx1_receipt_diamond60"));
                string verify = Sent(4);
                Assert.Contains("\"transactionId\":\"tx1\"", verify);
                Assert.Contains("\"code\":\"receipt\"", verify);
                Assert.Contains("\"id\":\"diamond60\"", verify);
                Until("充值失败，请重试");
                // A paid result pushed by the server stand-in goes out refused as well.
                Server.Push("{\"pid\":4,\"code\":0,\"transactionId\":\"tx1\",\"diamond\":99}");
                // Splitting on 充值失败 gives more than two parts only once the failure text appears
                // twice, the second time for the pushed result.
                RunUntil(() => Screen().Split("充值失败").Length > 2, "pushed payment refused");
                Assert.DoesNotContain("TxtDiamonds: \"99\"", Screen());
                // A paid answer registered for tx2 is accepted, and the diamonds rise to 60.
                Server.SetPaidAnswer(4, "{\"pid\":4,\"code\":0,\"transactionId\":\"tx2\",\"diamond\":60}");
                Do("send PlatFormUtils IOSPayCallback tx2_receipt_diamond60");
                Until("充值成功");
                Until("TxtDiamonds: \"60\"");
            }
            finally
            {
                Application.platform = RuntimePlatform.WindowsEditor;
            }
        }

        [Fact]
        public void QqLoginAndThePhoneCallHoldInAGame()
        {
            // Takes the shipped login reply and sets the player's state to 7, which this test uses
            // as being in a game, so the answer and answerOver callbacks send pids 1052 and 1051.
            JsonNode login = JsonNode.Parse(File.ReadAllText(Path.Combine(Root, "stubs/server/replies.json")))["1001"];
            login[0]["player"]["state"] = 7;
            Server.SetReply(1001, login.ToJsonString());
            ToLogin();
            // QQ login sends the open id with pid 6 before the token login with pid 1001.
            Assert.Equal("", Do("send PlatFormUtils EventFromQQ {\"code\":0,\"data\":{\"openId\":\"qq-open\",\"accessToken\":\"qq-access\",\"state\":\"s\"}}"));
            Assert.Contains("qq-open", Sent(6));
            Assert.Contains("qq-token", Sent(1001));
            RunUntil(() => Example.Game.Find("lobby_room_list(Clone)") != null, "lobby");

            Assert.Equal("", Do("send PlatFormUtils answer"));
            Assert.NotNull(Sent(1052));
            Assert.Equal("", Do("send PlatFormUtils answerOver"));
            Assert.NotNull(Sent(1051));
        }
    }
}
