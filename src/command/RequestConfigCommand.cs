/*
 * Copies server-supplied settings from the notification's packet into static Config fields: the
 * game socket, RTMP and static server endpoints, fees, flags, contact strings and a word list.
 * After the fields are set it asks the AvalonProxy for the gift list and mall items, sends
 * ON_LOAD_CONFIG and only then sets Config.LOADED. Any exception is logged and reported through
 * SendError. LOADED is left unchanged, while the Config fields assigned before the failure keep
 * their new values.
 */
using PureMVC.Interfaces;
using System.Net;
using LitJson;
using System.Collections.Generic;
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.commander;
using com.game.core;
using UnityEngine;

namespace com.avalon.command
{
    public class RequestConfigCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket pack = notification.Body as JsonPacket;

                JsonData gameServer = pack.GetData("gameServer");
                Config.socketHost = gameServer["serverHost"].ToString();
                Config.socketPort = (int)gameServer["serverPort"];

                JsonData rtmpServer = pack.GetData("rtmpServer");
                Config.rtmpHost = rtmpServer["serverHost"].ToString();
                Config.rtmpPort = (int)rtmpServer["serverPort"];

                JsonData staticServer = pack.GetData("staticServer");
                // The static host keeps host and port joined with a colon, so host h and port 80
                // give "h:80".
                Config.staticHost = string.Format("{0}:{1}", staticServer["serverHost"], staticServer["serverPort"]);

                // Resolves the socket host name through DNS and replaces it with the text form of
                // the first returned address; a failed lookup throws and ends in the catch below.
                Config.socketHost = Dns.GetHostEntry(Config.socketHost).AddressList[0].ToString();

                Config.createLeagueDiamond = pack.GetInt("createLeagueCoin");

                Config.JobSelect = pack.GetInt("jobSelect");
                Config.GoldenBroadcastFee = pack.GetInt("broadcast1");
                Config.SilverBroadcastFee = pack.GetInt("broadcast2");
                Config.BronzeBroadcastFee = pack.GetInt("broadcast3");
                Config.CreateRoomFee = pack.GetInt("createRoom");
                Config.Speech = pack.GetInt("speech");
                Config.Guest = pack.GetInt("guest");
                Config.QQGroupIosKey = pack.GetString("qqGroupIosKey");
                Config.QQGroupAndroidKey = pack.GetString("qqGroupAndroidKey");
                Config.CoinRate = pack.GetInt("rate");
                Config.IsPay = pack.GetInt("ispay");
                // AddRange appends, so each run of this command adds the comma-split words to
                // whatever the list already holds.
                Config.DirtyWordList.AddRange(pack.GetString("dirtyWords").Split(','));
                Config.IsLogin = pack.GetInt("islogin");
                Config.QQGroup = pack.GetString("qqGroup");
                Config.WeChatCS = pack.GetString("weChatCS");
                Config.ContactEmail = pack.GetString("email");
                Config.SHARED_TO_WX_PAGE_URL = pack.GetString("weChatShared");
                Config.ServerVer = pack.GetString("ver");
                RetrieveProxy().getGiftList();
                RetrieveProxy().loadMallItemListInfo();
                SendNotification(AvalonConstants.ON_LOAD_CONFIG);
                // LOADED is set last, so it becomes true only when every step above, including the
                // proxy calls, finished without throwing.
                Config.LOADED = true;
            }
            catch (System.Exception e)
            {
                Debug.Log("RequestConfigCommand.cs: " + e.Message);
                SendError(e);
            }
        }
    }
}
