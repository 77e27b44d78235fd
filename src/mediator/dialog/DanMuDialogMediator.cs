/*
 * Sends a paid broadcast message in one of three tiers. Registration prints each tier's fee from
 * Config, lets the toggles choose the tier, and makes the close and background buttons remove the
 * dialog. Send passes the chosen tier and the text to the proxy, then closes the dialog.
 */
using com.avalon.constant;
using com.avalon.proxy;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;
using WebSocketSharp;
using com.avalon.mediator.constants;

namespace com.avalon.mediator.dialog
{
    public class DanMuDialogMediator : AvalonAppMediator
    {
        public Toggle gold;
        public Toggle silver;
        public Toggle copper;
        public Button closeButton;
        public Button BgButton;
        public Button sendButton;
        public InputField TxtContent;
        public Text goldPrice;
        public Text silverPrice;
        public Text copperPrice;

        /// <summary>
        /// Starts at Gold, so sending without touching a toggle uses the gold tier.
        /// </summary>
        private int msgType = DanMuType.Gold;
        public override void OnRegister()
        {
            goldPrice.text = Config.GoldenBroadcastFee.ToString();
            silverPrice.text = Config.SilverBroadcastFee.ToString();
            copperPrice.text = Config.BronzeBroadcastFee.ToString();
            gold.onValueChanged.AddListener((isOn =>
            {
                // Only the on event sets the tier; the off event of the previous toggle changes
                // nothing, so the last toggle switched on wins.
                if (isOn)
                {
                    msgType = DanMuType.Gold;
                    return;
                }
            }));
            silver.onValueChanged.AddListener((isOn =>
            {
                if (isOn)
                {
                    msgType = DanMuType.Silver;
                    return;
                }
            }));
            copper.onValueChanged.AddListener((isOn =>
            {
                if (isOn)
                {
                    msgType = DanMuType.Bronze;
                    return;
                }
            }));
            closeButton.onClick.AddListener((() =>
            {
                gameRoomScene.DialogManager.removeDialog(gameObject);
            }));
            BgButton.onClick.AddListener((() =>
            {
                gameRoomScene.DialogManager.removeDialog(gameObject);
            }));
            sendButton.onClick.AddListener((() =>
            {
                // Text that is empty or only whitespace sends nothing and keeps the dialog open;
                // otherwise the untrimmed text is sent.
                if(TxtContent.text.Trim().IsNullOrEmpty())
                    return;
                (FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy).danmu(msgType,TxtContent.text);
                gameRoomScene.DialogManager.removeDialog(gameObject);
            }));
        }

        
    }
}
