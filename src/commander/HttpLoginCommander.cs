/*
 * Handles the HTTP login reply. Code 0 stores the access token and unread message count on the
 * account, then connects to the game server through AvalonProxy. Codes 3, 4 and 10 raise version,
 * network and forbidden notifications, and other codes are ignored.
 */
using PureMVC.Interfaces;
using com.avalon.entity;
using com.avalon.constant;
using UnityEngine;
using com.game.core;
using com.avalon.proxy;

namespace com.avalon.commander
{
	public class HttpLoginCommander : AvalonBaseCommander
	{
		public override void Execute (INotification notification)
		{
			JsonPacket packet = notification.Body as JsonPacket;
			int code = packet.GetInt ("code");

			if (code == 0) {
				string accessToken = packet.GetString ("accessToken");
				int unReadMsgCount = packet.GetInt ("unreadMsgCount");
				Account account = App.getAccount (m_AppId);
				account.accessToken = accessToken;
				account.unReadMsgCount = unReadMsgCount;
				// The proxy is fetched by its type name from this app's facade. The token is
				// already stored when connectGameServer runs.
				AvalonProxy proxy = PureMVC.Patterns.Facade.Instance (m_AppId).RetrieveProxy (typeof(AvalonProxy).ToString ()) as AvalonProxy;
				proxy.connectGameServer ();
			} else if (code == 3) {
				SendNotification (AvalonConstants.VERSION_LOWER);
			} else if (code == 4) {
				SendNotification (AvalonConstants.HINT_INFO, AvalonConstants.NETWORK_ERROR);
			} else if (code == 10) {
				SendNotification (AvalonConstants.HINT_INFO, AvalonConstants.ACCOUNT_FORBIDDEN);
			}
		}

	}
}
