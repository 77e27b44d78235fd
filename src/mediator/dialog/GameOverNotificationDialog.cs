/*
 * Announces the end of a game to the local player and lists candidates for the MVP vote. show
 * reads the room's result and handles an assassination the same way as a red win. The chosen
 * branch picks the win or lose sound and banner from the local account's role, then adds one vote
 * row for each present player on the winning side. The dialog closes after the room's EventTime
 * seconds, or earlier when STOP_MVP_VOTE arrives, and registering it sets the account's IsAction
 * flag.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using com.avalon.entity;
using UnityEngine;
using com.game.pureMVC;
using UnityEngine.UI;
using com.avalon.gameRoomScene;
using com.avalon.constant;
using com.avalon.mediator.component;
using com.avalon.utils;

namespace com.avalon.mediator.dialog
{
    public class GameOverNotificationDialog : AvalonAppMediator
    {
        #region UI
        public Image banner;
        public GameObject PrefabMvpVoteItem;
        public GameObject Content;
        #endregion

        public override void OnRegister()
        {
            Room room = App.getRoom(getAppId());
            // EventTime is passed to Invoke as seconds; for example, 15 closes the dialog 15
            // seconds after registration.
            Invoke("close", room.EventTime);
            App.getAccount(getAppId()).IsAction = true;
        }

        public void show()
        {
            Room room = App.getRoom(getAppId());
            // A gameOver value outside the three cases leaves the banner and the candidate list
            // unchanged.
            switch (room.gameOver)
            {
                case GameResult.RED:
                    redWin();
                    break;
                case GameResult.BLUE:
                    blueWin();
                    break;
                case GameResult.ASSASSINATE:
                    redWin();
                    break;
            }
        }

        private void redWin()
        {
            Role role = App.getAccount(getAppId()).Role;
            // Role NONE counts as the red side here and as the blue side in blueWin, so an account
            // without a role always sees the win banner.
            switch (role)
            {
                case Role.MERLIN:
                case Role.PERCIVAL:
                case Role.LOYAL:
                    SoundManager.GetInstance().PlayYouLost();
                    banner.sprite = Resources.Load<Sprite>("Images/游戏房间/正派失败");
                    break;
                case Role.MORDRED:
                case Role.MORGANA:
                case Role.OBERON:
                case Role.HENCHMEN:
                case Role.ASSASSIN:
                case Role.NONE:
                    SoundManager.GetInstance().playYouWin();
                    banner.sprite = Resources.Load<Sprite>("Images/游戏房间/反派胜利");
                    break;
                // Roles not listed here play the losing sound and keep the banner's current
                // sprite.
                default:
                    SoundManager.GetInstance().PlayYouLost();
                    break;
            }

            Room room = App.getRoom(getAppId());
            // Only red-side roles become MVP candidates; for example, a room with an Assassin,
            // Merlin and Morgana yields two rows.
            foreach (Player player in room.getPresents())
            {
                role = player.Role;
                switch (role)
                {
                    case Role.MORDRED:
                    case Role.MORGANA:
                    case Role.OBERON:
                    case Role.HENCHMEN:
                    case Role.ASSASSIN:
                        createItem(player);
                        break;
                }
            }
        }

        private void blueWin()
        {
            Role role = App.getAccount(getAppId()).Role;
            switch (role)
            {
                case Role.MORDRED:
                case Role.MORGANA:
                case Role.OBERON:
                case Role.HENCHMEN:
                case Role.ASSASSIN:
                    SoundManager.GetInstance().PlayYouLost();
                    banner.sprite = Resources.Load<Sprite>("Images/游戏房间/反派失败");
                    break;
                case Role.MERLIN:
                case Role.PERCIVAL:
                case Role.LOYAL:
                case Role.NONE:
                    SoundManager.GetInstance().playYouWin();
                    banner.sprite = Resources.Load<Sprite>("Images/游戏房间/正派胜利");
                    break;
                // Unlisted roles hear the winning sound here, unlike in redWin, and the banner is
                // left as it was.
                default:
                    SoundManager.GetInstance().playYouWin();
                    break;
            }

            Room room = App.getRoom(getAppId());
            foreach (Player player in room.getPresents())
            {
                role = player.Role;
                switch (role)
                {
                    case Role.MERLIN:
                    case Role.PERCIVAL:
                    case Role.LOYAL:
                        createItem(player);
                        break;
                }
            }
        }

        /// <summary>
        /// The row is parented and rescaled before its MVPVoteItemExt receives the player and
        /// renders; the scale reset undoes the world-scale preservation of SetParent.
        /// </summary>
        private void createItem(Player player)
        {
            GameObject row = Instantiate(PrefabMvpVoteItem);
            row.transform.SetParent(Content.transform);
            row.transform.localScale = Vector2.one;
            MVPVoteItemExt item = row.GetComponent<MVPVoteItemExt>();
            item.Player = player;
            item.show();
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            // The end of the MVP vote closes the dialog before the EventTime timer runs out.
            handlers[AvalonConstants.STOP_MVP_VOTE] = new BaseMediator.handler(onStopMvpVote);
        }

        private void onStopMvpVote(INotification notification)
        {
            close();
        }

        private void close()
        {
            gameRoomScene.DialogManager.removeDialog(gameObject);
        }
    }
}
