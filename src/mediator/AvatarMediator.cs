/*
 * Shows the skin of the player who is currently speaking during a game. show() clears the Content
 * area and, only while the room is PLAYING, takes the first present player in the Speak state,
 * loads that player's skin bundle asynchronously and draws it when loading completes.
 * Notifications keep this in step: a speak start shows the new speaker, a speak end clears the
 * area, and the shown player's logout clears it too. The current speaker is kept in _player, which
 * hideAvatar resets.
 */
using System.Collections.Generic;
using com.game.pureMVC;
using UnityEngine;
using UnityEngine.UI;
using com.avalon.mediator.component;
using PureMVC.Interfaces;
using com.avalon.utils;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.platform.utils;
using com.avalon.proxy;
using PureMVC.Patterns;
using System.Linq;

namespace com.avalon.mediator
{
    public class AvatarMediator : AvalonAppMediator
    {
        /// <summary>
        /// 承载形象的区域
        /// </summary>
        public GameObject Content;

        /// <summary>
        /// 当前操作的player
        /// </summary>
        private Player _player;

        public override void OnRegister()
        {
            show();
        }

        /// <summary>
        /// Unity sends this on pause and resume; on resume the speaker may have changed meanwhile,
        /// so the view is rebuilt from the room's current state.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus == false)
            {
                show();
            }
        }

        private void show()
        {
            Room room = App.getRoom(getAppId());
            // Clearing first means a room that is not PLAYING is left with an empty area.
            hideAvatar();
            if (room.GetState().Id() != RoomState.ID.PLAYING)
            {
                return;
            }
            Player[] players = room.getPresents().ToArray();
            // The loop breaks at the first speaking player, so at most one skin is shown.
            foreach (var player in players)
            {
                if (player.GetState().Id() == PlayerState.Speak.ID)
                {
                    _player = player;
                    showAvatar();
                    break;
                }
            }
        }

        private void showAvatar()
        {
            // Loading is asynchronous; the loader calls OnloadAssetbundle once the bundle is
            // ready.
            SkinAssetBundleLoader loader=new SkinAssetBundleLoader(OnloadAssetbundle);
            loader.LoadAssetBundle(_player.Avatar);
        }

        private void OnloadAssetbundle()
        {
            // If hideAvatar has run before the load finishes, _player is null and nothing is shown.
            if (_player == null) return;
            CommonMediatorMethods.ShowSkin(_player.Avatar, Content,0.4f);
        }

        private void hideAvatar()
        {
            CommonMediatorMethods.DeleteAllChildren(Content);
            _player = null;
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.PLAYER_LOGOUT] = onPlayerLogout;
            handlers[AvalonConstants.SPEAK_IN_GAME] = onStartSpeak;
            handlers[AvalonConstants.SPEAK_OVER_IN_GAME] = onStopSpeak;
        }

        private void onPlayerLogout(INotification notification)
        {
            Player player = notification.Body as Player;
            // Ids are compared, so only the logout of the player being shown clears the area.
            if (_player != null && _player.Id == player.Id)
            {
                hideAvatar();
            }
        }

        private void onStartSpeak(INotification notification)
        {
            Room room=App.getRoom(getAppId());
            if (room.GetState().Id() != RoomState.ID.PLAYING)
            {
                return;
            }
            // Replaces the tracked player with the one in the notification body.
            _player = notification.Body as Player;
            showAvatar();
        }

        private void onStopSpeak(INotification notification)
        {
            if (App.getRoom(getAppId()).GetState().Id() != RoomState.ID.PLAYING)
            {
                return;
            }
            // Clears the area whichever player stopped speaking.
            hideAvatar();
        }

    }
}
