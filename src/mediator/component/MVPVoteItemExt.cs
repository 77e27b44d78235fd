/*
 * Shows one player's entry in an MVP vote list and keeps a running vote tally for it. The owner
 * sets Player and then calls show, which fills the nickname, count, one-based index and avatar,
 * and wires the vote button. Each MVP_VOTE_ACTION notification whose index2 equals this player's
 * Index adds one to the local count and redraws it.
 */
using System.Collections.Generic;
using com.game.pureMVC;
using com.avalon.entity;
using PureMVC.Interfaces;

using UnityEngine;
using UnityEngine.UI;
using com.avalon.constant;
using com.avalon.utils;

namespace com.avalon.mediator.component
{
    public class MVPVoteItemExt : AvalonAppMediator
    {
        public Button BtnVote;
        public Text TxtCount;
        public Text TxtNickname;
        public Text TxtIndex;

        public SmallAvatarMediator SmallAvatarMediator;
        Player _player;

        /// <summary>
        /// Starts at zero and is raised only in onMvpVote.
        /// </summary>
        short count;

        public void show()
        {
            TxtNickname.text = _player.Nickname;
            TxtCount.text = count.ToString();

            BtnVote.onClick.AddListener(delegate
            {
                // A vote is sent only while the account's state id equals IN_GAME; in any other
                // state the click does nothing.
                if (App.getAccount(getAppId()).GetState().Id() == (int)AccountState.IN_GAME)
                {
                    RetrieveProxy().MvpVote(_player.Index);
                }
            });
            // Index is zero-based, so a player with Index 0 is shown as 1.
            TxtIndex.text = string.Format("{0}",_player.Index+1);
            this.SmallAvatarMediator.loadHeadImageWithCache(false,_player);
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[(AvalonConstants.MVP_VOTE_ACTION)] = onMvpVote;
        }

        private void onMvpVote(INotification notification)
        {
            int votedIndex = (notification.Body as GameEvent).getData<int>("index2");
            if (_player.Index == votedIndex)
            {
                count++;
                TxtCount.text = count.ToString();
            }
        }

		public Player Player
		{
			get
			{
				return _player;
			}
			set
			{
				_player = value;
			}
		}
    }
}
