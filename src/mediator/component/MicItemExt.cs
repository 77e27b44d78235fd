/*
 * One row in the microphone queue: it shows a player's name and avatar and destroys its own
 * GameObject when a notification names that player. After setting Player, the owner calls show,
 * which loads the avatar and wires the info button to open a player-info dialog for this player. A
 * LINE_DOWN or SPEAK_OVER_IN_GAME notification whose Body, cast to Player, equals this row's
 * Player removes the row.
 */
using System.Collections.Generic;
using com.game.pureMVC;
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.mediator.dialog;
using com.avalon.gameRoomScene;
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;

namespace com.avalon.mediator.component
{
    public class MicItemExt : AvalonAppMediator
    {
        public Text TxtName;
        public SmallAvatarMediator PlayerAvatar;
        public Button btnInfo;
        public Player Player
        {
            get;
            set;
        }

        public void show()
        {
            TxtName.text = Player.Nickname;
            PlayerAvatar.loadHeadImageWithCache(true, Player);
            btnInfo.onClick.AddListener(delegate
            {
                // All open dialogs are cleared first, so the info dialog opens on its own.
                DialogManager.removeAllDialog();
                ViewPlayerInfoDialogMediator dialog = DialogManager.popupDialog("Prefabs/dialog/ViewPlayerInfoDialog").GetComponent<ViewPlayerInfoDialogMediator>();
                dialog.Player = Player;
                dialog.show();
            });
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[(AvalonConstants.LINE_DOWN)] = onLineDown;
            handlers[(AvalonConstants.SPEAK_OVER_IN_GAME)] = OnSpeakOverInGame;
        }

        private void OnSpeakOverInGame(INotification notification)
        {
            // The Body is cast with as, so a Body of another type becomes null and is compared as
            // null.
            if ((notification.Body as Player) == Player)
            {
               Destroy(gameObject);
            }
        }

        private void onLineDown(INotification notification)
        {
            if ((notification.Body as Player) == Player)
            {
                Destroy(gameObject);
            }
        }

        public void onPlayerLeave(INotification notification)
        {
            if ((notification.Body as Player) == Player)
            {
                Destroy(gameObject);
            }
        }

        private void onPlayerSitdown(INotification notification)
        {
            if ((notification.Body as Player) == Player)
            {
                Destroy(gameObject);
            }
        }

        private void onPlayerLogout(INotification notification)
        {
            if ((notification.Body as Player) == Player)
            {
                Destroy(gameObject);
            }
        }
    }
}
