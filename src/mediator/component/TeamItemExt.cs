/*
 * Draws one team's record in a mission history: which seat led, which seats went, how each seat
 * voted and whether the team passed. The Team property must be set first. Each of the three
 * notifications redraws only when the room's current team is this same Team object, so older
 * records stay as they are. show() writes flags into the per-seat TeamMemberItem list, lets each
 * item draw itself, then sets the result image.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.avalon.constant;
using com.avalon.entity;
using PureMVC.Interfaces;
using com.game.pureMVC;

namespace com.avalon.mediator.component
{
	public class TeamItemExt : AvalonAppMediator
	{
		/// <summary>
		/// Set through Team; show() reads it without a null check.
		/// </summary>
		private Team _team;

		/// <summary>
		/// Indexed by seat number, so every leader index, member index and vote key of the team
		/// must be a valid index here.
		/// </summary>
		public List<TeamMemberItem> TeamMembers;

		public Image ImgResult;

        public override void OnRegister()
        {
        }

        override protected void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.START_VOTE] = onStartVote;
            handlers[AvalonConstants.STOP_VOTE] = onStopVote;
            handlers[AvalonConstants.STOP_SELECT_TEAM] = onStopSelectTeam;
		}
        /// <summary>
        /// 当选择队伍结束时
        /// </summary>
        private void onStopSelectTeam(INotification notification)
        {
            // This compares object references, not team contents.
            if (App.getRoom(getAppId()).getCurrentMission().getCurrentTeam() != _team) return;
            show();
        }
        /// <summary>
        /// 当组队开始投票时
        /// </summary>
        private void onStartVote(INotification notification)
        {
            if (App.getRoom(getAppId()).getCurrentMission().getCurrentTeam() != _team) return;
            show();
        }
        /// <summary>
        /// 当组队投票结束时
        /// </summary>
        private void onStopVote(INotification notification)
        {
            if (App.getRoom(getAppId()).getCurrentMission().getCurrentTeam() != _team) return;
            show();
        }

        public void show()
        {
            TeamMembers[_team.Leader].Leader = true;
            foreach (short index in _team.getMember())
            {
                TeamMembers[index].Member = true;
            }

            // A true vote becomes 1 and a false vote 2, the codes TeamMemberItem.show() maps to
            // its two sprites; seats with no entry keep their earlier code.
            foreach (KeyValuePair<int, bool> vote in _team.getvotes())
            {
                if (vote.Value)
                {
                    TeamMembers[vote.Key].Vote = 1;
                }
                else {
                    TeamMembers[vote.Key].Vote = 2;
                }
            }
            foreach (TeamMemberItem item in TeamMembers)
            {
                item.show();
            }

            // A result of -1 hides the image, 1 and 2 each pick a sprite, and any other value
            // leaves the image as it was.
            switch (_team.result())
            {
                case -1:
                    ImgResult.gameObject.SetActive(false);
                    break;
                case 2:
                    ImgResult.gameObject.SetActive(true);
                    ImgResult.sprite = Resources.Load<Sprite>("Images/游戏房间/驳回");
                    break;
                case 1:
                    ImgResult.gameObject.SetActive(true);
                    ImgResult.sprite = Resources.Load<Sprite>("Images/游戏房间/通过");
                    break;
                default:
                    break;
            }
        }
        public Team Team
        {
			get
			{
				return _team;
			}
			set
			{
				_team = value;
			}
		}
	}
}
