/*
 * Shows one spectator's name and avatar, with a button that opens their profile dialog. It
 * destroys its own row when that player leaves the room, logs out or sits down.
 */
using com.avalon.entity;
using UnityEngine;
using UnityEngine.UI;
using com.avalon.gameRoomScene;
using com.avalon.mediator.dialog;

namespace com.avalon.mediator.component
{
	public class ViewerItemExt : AvalonAppMediator
	{
		public Text TxtName;

		public SmallAvatarMediator PlayerAvatar;
        public Button btnInfo;

        public Player Player { get; set; }

		/// <summary>
		/// Player must be set before this runs. Each call adds one more click listener, and
		/// ViewerPanel.AppendPlayer calls it once per row, right after creation.
		/// </summary>
		public void show()
		{
			TxtName.text = Player.Nickname;
            PlayerAvatar.loadHeadImageWithCache(true, Player);
            btnInfo.onClick.AddListener(() =>
            {
                // Closes every open dialog first, so the profile dialog is the only one shown.
                DialogManager.removeAllDialog();
                ViewPlayerInfoDialogMediator dialog = DialogManager.popupDialog("Prefabs/dialog/ViewPlayerInfoDialog").GetComponent<ViewPlayerInfoDialogMediator>();
                dialog.Player = Player;
                dialog.show();
            });
		}

		override protected void registerNotificationHandler(System.Collections.Generic.Dictionary<string, com.game.pureMVC.BaseMediator.handler> handlers)
		{
			handlers[com.avalon.constant.AvalonConstants.PLAYER_LEAVE_ROOM] = onPlayerLeave;
			handlers[com.avalon.constant.AvalonConstants.PLAYER_LOGOUT] = onPlayerLogout;
            handlers[com.avalon.constant.AvalonConstants.SITDOWN] = onPlayerSitdown;
        }

		public void onPlayerLeave(PureMVC.Interfaces.INotification notification)
		{
			// The as cast turns a body that is not a Player into null, so such a body matches only
			// when Player is also null.
			if (notification.Body as Player == Player)
			{
				UnityEngine.Object.Destroy(gameObject);
            }
            
           
		}
        private void onPlayerSitdown(PureMVC.Interfaces.INotification notification)
        {
            if (notification.Body as Player == Player)
            {
                UnityEngine.Object.Destroy(gameObject);
            }
        }
        private void onPlayerLogout(PureMVC.Interfaces.INotification notification)
        {
            if (notification.Body as Player == Player)
            {
                UnityEngine.Object.Destroy(gameObject);
            }
        }
    }
}
