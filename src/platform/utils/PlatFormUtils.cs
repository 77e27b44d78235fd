/*
 * Receives single-string callbacks on a MonoBehaviour that outlives scene loads, parses each one
 * and republishes the result as a PureMVC notification on the facade for App.APP_ID. Login
 * callbacks store their tokens in Config before notifying, so handlers can read those values
 * straight away. Call events and payment receipts go directly to AvalonProxy. The class also
 * forwards pause state and its per-frame Update to Loom.
 */
using com.avalon.constant;
using com.avalon.entity;
using LitJson;
using PureMVC.Patterns;
using System;
using UnityEngine;
using PureMVC.Interfaces;
using com.game.utils;
using com.avalon.gameRoomScene;
using com.avalon.proxy;
using com.avalon.state;
namespace com.avalon.platform.utils {
    public class PlatFormUtils: MonoBehaviour {
		
		private void Awake () {
			// Keeps this behaviour alive across scene changes, so the callbacks below still have a
			// receiver and the registrations below stay valid.
			DontDestroyOnLoad (this);
			// SkinAssetBundleLoader starts its download coroutines through
			// GlobalCtrl.Instance().getGlobalCtrl(), so this registration has to happen before any
			// bundle is loaded.
			GlobalCtrl.Instance ().RegisterGlobalCtrl (this);
			SoundManager.GetInstance ().RegisterMonoBehaviour (this);
		}
		/// <summary>
		/// 音频数据回调
		/// </summary>
		public void pcmValue(string value)
		{
			// Expects "player:volume". For example, "3:0.5" gives player 3 and volume 0.5f. A
			// missing colon throws IndexOutOfRangeException, and a non-numeric part throws
			// FormatException.
			string[] playerAndVolume = value.Split(':');
			int playerNum = Convert.ToInt32(playerAndVolume[0]);
			float volume = Convert.ToSingle(playerAndVolume[1]);
			
			GameEvent gameEvent=new GameEvent (0);
			gameEvent.putData<int>("player",playerNum);
			gameEvent.putData<float>("volume",volume);
			
			Facade.Instance(App.APP_ID).SendNotification(AvalonConstants.ON_PCM_DATA_RECEIVE, gameEvent);

		}

		/// <summary>
		/// 插入电池电量
		/// </summary>
		public void battery(string level)
		{
			// The float is parsed with the current culture, and the raw string is the one that
			// gets logged.
			float batteryLevel = Convert.ToSingle(level);
			Debug.Log("电池电量："+level);

			Facade.Instance(App.APP_ID).SendNotification(AvalonConstants.ON_BATTERY, batteryLevel);

		}

		/// <summary>
		/// 设置机型
		/// </summary>
		public void SetDevice(string device)
		{
			Config.DEVICE = device;
			Debug.Log (Config.DEVICE);
		}

		/// <summary>
		/// 微信调用过来的方法
		///{type:0,code:0} //0:成功，-1：取消，-2：失败'
		///调用Unity方法
		///Code == 0，即用户成功授权
		///Code == 1, 即登录失败
		///Code == 2, 即发起授权时没有返回code参数，如果有在回调中依旧能获取到此参数
		///Code == 3,获取access_token时出现网络或其他未知错误
		/// </summary>
		///<param name="json">JSON.</param>
		public void EventFromWx(string json){
			UnityEngine.Debug.Log ("EventFromWx");
			JsonData data = JsonMapper.ToObject (json);
			// The cast requires "type" to be a JSON integer. Types other than 1, 2 and 5 are
			// ignored, though they still reach the log line after the switch.
			switch ((int)data ["type"]) {
			case 1://授权
				AuthorizeToWx (data);
				break;
			case 2://分享
				SharedToWx (data);
				break;
			case 5://支付
				payByWx (data);
				break;
			}
			UnityEngine.Debug.Log ("EventFromWx type: " + data ["type"]);
		}

		/// <summary>
		/// 照片回调.
		/// </summary>
		/// <param name="imgDataStr">Image data string.</param>
		public void GetPhoto (string imgDataStr)
		{
			// Always sends a texture, even when decoding failed, in which case it is the empty 0x0
			// texture.
			Texture2D texture = Base64StringToTexture2D (imgDataStr);
			Facade.Instance (App.APP_ID).SendNotification (AvalonConstants.ON_CALL_READ_PHOTO, texture);
		}

		/// <summary>
		/// String to texture2d.
		/// </summary>
		/// <returns>The string to texture2d.</returns>
		private Texture2D Base64StringToTexture2D (string base64)
		{
			// LoadImage resizes the texture to the decoded image, so the starting size of 0x0 only
			// remains when the data is not a valid image.
			Texture2D texture = new Texture2D (0, 0, TextureFormat.RGBA32, false);
			try {
				byte[] data = Convert.FromBase64String (base64);
				texture.LoadImage (data);
				UnityEngine.Debug.Log ("Unity tex " + texture.width + "; height= " + texture.height);
			} catch (Exception e) {
				UnityEngine.Debug.LogError (e.Message);
			}
			return texture;
		}

		/// <summary>
		/// QQ
		///{code:0,data:{accessToken:,openId:}},//0:登陆成功，1：登陆失败，2：玩家没有执行操作，3：网络异常
		///调用Unity方法，Code=0用户登陆成功，
		///Code=1登陆失败，
		///Code=2玩家没有执行登陆操作，
		///Code=3网络异常',
		/// </summary>
		///<param name="json">JSON.</param>
		public void EventFromQQ(string json)
		{
			UnityEngine.Debug.Log ("!!!PlatFormUtils!!!: EventFromQQ");
			JsonData data = JsonMapper.ToObject (json);
			// Only codes 0 and 2 send a notification. Codes 1 and 3 and any other value are only
			// logged.
			switch ((int)data ["code"]) {
			case 0:
				UnityEngine.Debug.Log ("登录成功");
				JsonData loginData = data ["data"];
				Config.qqOpenId = loginData ["openId"].ToString();
				Config.qqAccessToken = loginData ["accessToken"].ToString();
				// Shares Config.state with AuthorizeToWx, so the login that ran last decides its
				// value.
				Config.state = loginData ["state"].ToString();	

				Facade.Instance (App.APP_ID).SendNotification (AvalonConstants.ON_CALL_QQ_LOGIN);
				break;
			case 1:
				UnityEngine.Debug.Log ("登录失败");
				break;
			case 2:
				UnityEngine.Debug.Log ("玩家没有执行登录操作");	
				Facade.Instance (App.APP_ID).SendNotification (AvalonConstants.ON_NO_LOGIN);
				break;
			case 3:
				UnityEngine.Debug.Log ("网络异常");
				break;
			}
		}

		/*
		 * ：进入游戏房间时传递参数
		 * 参数
		 * page：页面类型
		   room_id：房间Id
		   inviter:邀请人的id
		 */
		public void openUrl(string value)
		{
			// Expects "page,room_id=X&inviter=Y". For example, "room,room_id=123&inviter=45" gives
			// page "room", room "123" and inviter 45. Keys are read by position and their names
			// are never checked.
			string[] parts = value.Split (',');
			Config.OPEN_PAGE = parts [0];
			string[] queryParts=parts[1].Split ('&');
			Config.OPEN_ROOM = queryParts [0].Split ('=') [1];
			Config.INVITER = Convert.ToInt32(queryParts [1].Split ('=') [1]);
			// Sent only after all three Config fields are set, so handlers see the new values.
			Facade.Instance (App.APP_ID).SendNotification (AvalonConstants.ON_OPEN_URL);
		}

		private void payByWx(JsonData data){
			// Forwards the whole JSON object, while SharedToWx forwards only the code.
			Facade.Instance (App.APP_ID).SendNotification (AvalonConstants.ON_CALL_WX_PAY, data);

		}

		private void SharedToWx(JsonData data){
			int code = (int)data["code"];
			Facade.Instance (App.APP_ID).SendNotification (AvalonConstants.ON_CALL_WX_SHARED,code);
		}

		/// <summary>
		/// phone
		/// </summary>
		public void answer()
		{
			UnityEngine.Debug.Log ("接电话");
			var state= App.getAccount (App.APP_ID).GetState ().Id ();
			// Only the in-game states pause for a call. IDLE, IN_IDLE_SPEAK, SELECT_TEAM and
			// LINE_UP do nothing here.
			switch (state) {
			case AbsPlayerState.FAIRY_CHECK:
			case AbsPlayerState.IN_GAME_SPEAK:
			case AbsPlayerState.VOTE:
			case AbsPlayerState.WAITING_GAME:
			case AbsPlayerState.IN_GAME:
			case AbsPlayerState.EXPEDITION:
			case AbsPlayerState.ASSASSINATE:
				// The proxy is looked up by the full name of its type, which is the name it must
				// be registered under.
				var proxy =Facade.Instance (App.APP_ID).RetrieveProxy (typeof(AvalonProxy).ToString()) as AvalonProxy;
				proxy.onTheTelephone ();
				break;
			}
		}
		public void answerOver()
		{
			UnityEngine.Debug.Log ("挂电话");
			// Unlike answer, HangUp is called whatever the player state is.
			var proxy =Facade.Instance (App.APP_ID).RetrieveProxy (typeof(AvalonProxy).ToString()) as AvalonProxy;
			proxy.HangUp ();
		}
		/// <summary>
		/// 授权回调
		/// </summary>
		/// <returns>The to WX.</returns>
		private void AuthorizeToWx(JsonData data){
			// Only code 0 stores the returned code and state and sends a notification. Every other
			// code is silently dropped.
			if ((int)data ["code"] == 0) {
				JsonData authData = data ["data"];
				Config.code = authData ["code"].ToString ();
				Config.state = authData ["state"].ToString();	
				Facade.Instance (App.APP_ID).SendNotification (AvalonConstants.ON_CALL_WX_LOGIN);
			}
		}

		/// <summary>
		/// Ios the pay callback.
		/// </summary>
		/// <returns>The pay callback.</returns>
		/// <param name="json">JSON.</param>
		public void IOSPayCallback(string json){
			// Expects "transactionId_receipt_payindex". Since the split is on '_', none of the
			// three parts may contain an underscore.
			string[] arr = json.Split ('_');
			string transactionId = arr[0];
			string transactionReceipt = arr[1];
			string payindex = arr[2];
			// With fewer than two underscores, the indexing above throws before the proxy is
			// reached.
			var proxy =Facade.Instance (App.APP_ID).RetrieveProxy (typeof (AvalonProxy).ToString ()) as AvalonProxy;
			proxy.verifyAppStorePay (transactionId,transactionReceipt,payindex);
		}
		public void CallPayFaild(string mes){
			UnityEngine.Debug.Log (mes);
		}

		private void OnApplicationPause (bool pauseStatus)
		{
			// Loom gets its pause flag from this behaviour's pause callback.
			Loom.getInstance().pause=pauseStatus;
		}

		public void Update(){
			// Loom is ticked once per frame through this behaviour's Update.
			Loom.getInstance ().Update ();			
		}
	}
}
