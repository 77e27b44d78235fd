/*
 * Checks the lobby account screens against the test server: the profile header and a nickname
 * change, buying skins in the store and wearing one from the bag, refused purchases and failed
 * pushes, and the seller's diamond transfer. Each test starts from ToLobby. It then changes what
 * the server says, either by Server.Push to every connected client or by Server.SetReply, which
 * replaces the answer for later requests of that pid. Finally it taps the UI and checks the
 * packets sent and the text on screen.
 */
using com.avalon.entity;
using com.avalon.constant;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class AccountTests : LobbyTest
    {
        [Fact]
        public void UserCentreFillsTheHeaderAndTheNicknameChanges()
        {
            ToLobby();
            Toggle("Lobby/profile");
            // Opening the profile must send a pid 7 request.
            Assert.NotNull(Sent(7));
            Until("txtScoreValue: \"345\"");
            Until("txtLose: \"8\"");
            Until("TxtDiamonds: \"50\"");
            RunUntil(() => Example.Game.Find("userCenter(Clone)/Content/skin1(Clone)") != null, "worn avatar shown");

            Tap("editName");
            // The nickname field opens holding the current name. The typed name must appear in the
            // pid 1070 request and then in the header.
            Until("InputFieldNickname: [input \"游客\"]");
            Do("type InputFieldNickname 新名字");
            Tap("submitButton");
            Assert.Contains("新名字", Sent(1070));
            Until("TxtNickname: \"新名字\"");
        }

        [Fact]
        public void StoreBuyForThirtyDaysThenWearFromTheBag()
        {
            ToLobby();
            // Sets the balance to 100 diamonds and 100 coins, so the prices checked below start
            // from a known amount.
            Server.Push("{\"pid\":1069,\"diamond\":100,\"coin\":100,\"score\":0,\"gameTime\":0}");
            Until("TxtDiamonds: \"100\"");
            Toggle("Lobby/store");
            RunUntil(() => Example.Game.Find("storeItem(Clone)/Content/skin2(Clone)") != null, "store skins shown");
            Tap("storeItem(Clone)#1/BtnBuy");
            Until("默认装扮不能购买");

            Tap("storeItem(Clone)#2/BtnBuy");
            Until("Txt30Coin: \"60\"");
            Toggle("Toggle30Day");
            Tap("BtnPurchase");
            // The freeze overlay is up right after the purchase tap. The buy request carries item
            // id 2 for 30 days, and the overlay goes once the reply has come.
            Assert.NotNull(Example.Game.Find("ImgFreezeDialog(Clone)"));
            string buy = Sent(10);
            Assert.Contains("\"id\":2", buy);
            Assert.Contains("\"count\":30", buy);
            RunUntil(() => Example.Game.Find("ImgFreezeDialog(Clone)") == null, "buy reply closes the freeze overlay");

            // At 100 coins, the third item's 180-day price ends in the coin hint.
            Tap("storeItem(Clone)#3/BtnBuy");
            Toggle("Toggle180Day");
            Tap("BtnPurchase");
            Until(MSG.DoNotHaveEnoughCoin);

            Toggle("Lobby/bag");
            Assert.NotNull(Sent(11));
            Until("TxtExp: \"有效期:");
            Tap("bagItem(Clone)/BtnUse");
            Assert.Contains("\"id\":21", Sent(9));
            RunUntil(() => Example.Game.Find("bag(Clone)/AvatarContent/skin2(Clone)") != null, "worn avatar changed");
        }

        [Fact]
        public void RefusedPurchasesGiveTheirHints()
        {
            ToLobby();
            Server.Push("{\"pid\":1069,\"diamond\":100,\"coin\":100,\"score\":0,\"gameTime\":0}");
            Until("TxtDiamonds: \"100\"");
            Toggle("Lobby/store");
            RunUntil(() => Example.Game.Find("storeItem(Clone)/Content/skin2(Clone)") != null, "store skins shown");
            // Buy reply code 1 gives the diamond hint and code 5 the coin hint. Either way the
            // freeze overlay must be gone.
            foreach (int code in new[] { 1, 5 })
            {
                Server.SetReply(10, "[{\"pid\":10,\"code\":" + code + "}]");
                Tap("storeItem(Clone)#2/BtnBuy");
                Tap("BtnPurchase");
                Until(code == 1 ? MSG.DoNotHaveEnoughDiamond : MSG.DoNotHaveEnoughCoin);
                Assert.Null(Example.Game.Find("ImgFreezeDialog(Clone)"));
            }
            // Before each push, the test waits for the previous hint dialog to close, so the
            // network error text found belongs to this push.
            foreach (int pid in new[] { 14, 11 })
            {
                RunUntil(() => Example.Game.Find("hintInfoDialog(Clone)") == null, "hint closed");
                Server.Push("{\"pid\":" + pid + ",\"code\":1}");
                Until(MSG.NETWORK_ERROR);
            }
        }

        [Fact]
        public void RechargeDoesNothingOnPcAndSellersTransferDiamonds()
        {
            ToLobby();
            App.getAccount(App.APP_ID).isSaler = 1;
            Tap("PayButton");
            Tap("btn6");
            // WaitFor returns null when no pid 5 packet arrives within 300 ms, so the recharge tap
            // must send nothing.
            Assert.Null(Server.WaitFor(5, 300));
            Tap("btnTransfer");
            Assert.Contains("\"page\":0", Sent(41));
            Until("nickname: \"(2)玩家二\"");
            Do("type IFPlayer 2");
            Do("type IFCoin 10");
            Tap("commitButton");
            string transfer = Sent(42);
            Assert.Contains("\"coin\":10", transfer);
            Until("转账成功!");
            // 40 is the 50 diamonds the first test sees after ToLobby, less the 10 transferred.
            Until("TxtDiamonds: \"40\"");
            Assert.Contains("\"player\":2", Sent(41));

            string[] hints = { "钻石不足!", "玩家不存在!", "您当前不是银商!" };
            // Transfer reply codes 1, 2 and 3 map to hints[0], hints[1] and hints[2].
            for (int code = 1; code <= 3; code++)
            {
                Server.SetReply(42, "[{\"pid\":42,\"code\":" + code + "}]");
                Tap("commitButton");
                Until(hints[code - 1]);
            }
            Tap("transferDialog(Clone)/CloseButton");
            RunUntil(() => Example.Game.Find("transferDialog(Clone)") == null, "transfer closed");
        }
    }
}
