/*
 * Runs the diamond purchase dialog. Eight price buttons each start a payment for a fixed amount,
 * routed by runtime platform: on iPhone a store product id goes to the native platform bridge and
 * a mask is shown, and on Android an order is requested from AvalonProxy with an integer amount.
 * The mask is hidden again when the app regains focus. The WeChat pay, WeChat call and App Store
 * verification notifications all close the dialog, and the WeChat call one also reloads the
 * player's info. The transfer button is switched on only for accounts whose isSaler is 1.
 */
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.gameRoomScene;
using com.avalon.platform;
using UnityEngine;
using UnityEngine.UI;
using com.game.pureMVC;
using com.avalon.entity;
using com.avalon.platform.utils;
using com.avalon.proxy;
using PureMVC.Interfaces;

namespace com.avalon.mediator.dialog
{
	public class PayDialogMediator : AvalonAppMediator 
	{
		public Button CloseButton;
		public Button BGButton;
		public Image mask;
		public Button btn6;
		public Button btn18;
		public Button btn25;
		public Button btn50;
		public Button btn98;
		public Button btn168;
		public Button btn328;
		public Button btn648;
		public Button btnTransfer;

		public override void OnRegister ()
		{
            CloseButton.onClick.AddListener(onCloseButtonClick);
            BGButton.onClick.AddListener(onCloseButtonClick);

			// Each handler pairs a store id with an Android amount. For example, btn6 sends
			// "diamond60" or 6, and btn648 sends "diamond6480" or 648.
			btn6.onClick.AddListener(OnBtn60Click);
			btn18.onClick.AddListener(OnBtn180Click);
			btn25.onClick.AddListener(OnBtn250Click);
			btn50.onClick.AddListener(OnBtn500Click);
			btn98.onClick.AddListener(OnBtn980Click);
			btn168.onClick.AddListener(OnBtn1680Click);
			btn328.onClick.AddListener(OnBtn3280Click);
			btn648.onClick.AddListener(OnBtn6480Click);

		    btnTransfer.onClick.AddListener(OnClickBtnTransfer);
		    //销售才显示放量按钮
		    if (App.getAccount(getAppId()).isSaler==1)
		    {
			    // The button is only activated here. For other accounts it keeps whatever active
			    // state the prefab gives it.
			    btnTransfer.gameObject.SetActive(true);
		    }
		}

	    private void OnClickBtnTransfer()
	    {
		    DialogManager.popupDialog("Prefabs/lobby/pay/transferDialog");
		}



        /// <summary>
        /// Unity calls this on every focus change. The mask turned on by the iPhone branches is
        /// hidden as soon as focus returns, whatever the purchase outcome was.
        /// </summary>
        private void OnApplicationFocus(bool hasFocus)
        {
            if(hasFocus)
            {
                mask.gameObject.SetActive(false);
            }
        }

        private void onCloseButtonClick()
		{
			DialogManager.removeDialog (this.gameObject);
		}

	    /// <summary>
	    /// Assigning through the indexer replaces any handler already stored under the same key.
	    /// </summary>
	    protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
	    {
            handlers[AvalonConstants.ON_WE_CHAT_PAY] = onWeChatPay;
            handlers[AvalonConstants.ON_CALL_WX_PAY] = onCallWXpay;
	        handlers[AvalonConstants.ON_VERIFY_APP_STORE_PAY] = onVerifyAppStorePay;
	    }


        private void onWeChatPay(INotification notification)
        {
            onCloseButtonClick();
        }
	    private void onVerifyAppStorePay(INotification notification)
	    {
		    onCloseButtonClick();
	    }
        /// <summary>
        /// The dialog is removed first, and then the proxy is asked to reload the player's info.
        /// </summary>
        private void onCallWXpay(INotification notification)
        {
            onCloseButtonClick();
            (FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy).loadMyInfo();
        }

		private void OnBtn60Click()
		{
			// Only iPhone and Android have cases. On any other platform, such as the editor, the
			// switch matches nothing and the click does nothing.
			switch (Application.platform)
			{
			   case RuntimePlatform.IPhonePlayer:
					PlatFormCallUtils.getInstance().Pay("diamond60");
					// The mask is raised after the store call and is cleared only in
					// OnApplicationFocus or when the dialog closes.
					mask.gameObject.SetActive(true);
				    break;
			   case RuntimePlatform.Android:
					weChatPreOrder(6);
					break;
			}
		}

		private void OnBtn180Click()
		{
			switch (Application.platform)
			{
			   case RuntimePlatform.IPhonePlayer:
					PlatFormCallUtils.getInstance().Pay("diamond180");
					mask.gameObject.SetActive(true);
			        break;
                case RuntimePlatform.Android:
					weChatPreOrder(18);
					break;
			}
		}

        private void OnBtn250Click()
        {
			switch (Application.platform)
			{
				case RuntimePlatform.IPhonePlayer:
					PlatFormCallUtils.getInstance().Pay("diamond250");
					mask.gameObject.SetActive(true);
					break;
				case RuntimePlatform.Android:
					weChatPreOrder(25);
					break;
			}
        }

		private void OnBtn500Click()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.IPhonePlayer:
					PlatFormCallUtils.getInstance().Pay("diamond500");
					mask.gameObject.SetActive(true);
					break;
				case RuntimePlatform.Android:
					weChatPreOrder(50);
					break;
			}
		}

		private void OnBtn980Click()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.IPhonePlayer:
					PlatFormCallUtils.getInstance().Pay("diamond980");
					mask.gameObject.SetActive(true);
					break;
				case RuntimePlatform.Android:
					weChatPreOrder(98);
					break;
			}
		}

		private void OnBtn1680Click()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.IPhonePlayer:
					PlatFormCallUtils.getInstance().Pay("diamond1680");
					mask.gameObject.SetActive(true);
					break;
				case RuntimePlatform.Android:
					weChatPreOrder(168);
					break;
			}
		}

		private void OnBtn3280Click()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.IPhonePlayer:
					PlatFormCallUtils.getInstance().Pay("diamond3280");
					mask.gameObject.SetActive(true);
					break;
				case RuntimePlatform.Android:
					weChatPreOrder(328);
					break;
			}
		}

		private void OnBtn6480Click()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.IPhonePlayer:
					PlatFormCallUtils.getInstance().Pay("diamond6480");
					mask.gameObject.SetActive(true);
					break;
				case RuntimePlatform.Android:
					weChatPreOrder(648);
					break;
			}
		}

		/// <summary>
		/// All Android branches share this method, and the amount is passed to weChatPay unchanged.
		/// </summary>
		private void weChatPreOrder(int money)
		{
		    (FacadeInstance.RetrieveProxy(typeof (AvalonProxy).ToString()) as AvalonProxy).weChatPay(money);
		}
	}
}
