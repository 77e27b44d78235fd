/*
 * Shows one mission's row: a colored result bar, a title and the teams proposed for that mission.
 * The owner sets Mission and calls show, which picks the color and title from Result and creates a
 * TeamItemExt under Content for every team already in the mission. After that, the row reacts only
 * while its mission is the room's current one, matched by Times. START_SPEAKING_IN_TURN appends
 * the current team, and STOP_EXPEDTION redraws the result.
 */
using System.Collections.Generic;
using com.game.pureMVC;
using com.avalon.constant;
using com.avalon.entity;
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using com.avalon.utils;

namespace com.avalon.mediator.component
{
    public class MissionItemExt : AvalonAppMediator
    {
        public GameObject Content;

        Mission _mission;
        public Text TxtTitle;
        public Image resultImage;
		public GameObject prefabTeam;
		// Use this for initialization
		public override void OnRegister()
        {
        }

        public void show()
        {
            // Times is zero-based, so Times 2 is titled as the third. Damage and Protect fill the
            // two counts in the RED and BLUE titles.
            switch (_mission.Result)
            {
                case GameResult.RED:
                    resultImage.color = new Color(0.59f, 0.15f, 0.15f);
					TxtTitle.text = string.Format("第{0}次出征         {1}个阻止,{2}个出征         出征失败!",(_mission.Times+1).ToString(),_mission.Damage.ToString(),_mission.Protect.ToString());
                    break;
                case GameResult.BLUE:
					resultImage.color = new Color(0.21f, 0.48f, 0.76f);
					TxtTitle.text = string.Format("第{0}次出征         {1}个阻止,{2}个出征         出征成功!",(_mission.Times+1).ToString(),_mission.Damage.ToString(),_mission.Protect.ToString());
                    break;
                // PENDING shows a grey bar and only the mission number, since there are no counts
                // to show yet.
                case GameResult.PENDING:
                    resultImage.color = Color.grey;
					TxtTitle.text = string.Format("等待第{0}次出征结果",(_mission.Times + 1).ToString());
                    break;
            }
            foreach(Team team in _mission.Teams)
            {
                createTeam(team);
            }
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[(AvalonConstants.START_SPEAKING_IN_TURN)] = onSpeakingInTurn;
            handlers[(AvalonConstants.STOP_EXPEDTION)] = onStopExpedition;
        }

        private void onStopExpedition(INotification notification)
        {
            Room room = App.getRoom(getAppId());
            // Only the row for the current mission updates. Rows for earlier missions keep the
            // result they were drawn with.
            if (_mission.Times == room.getCurrentMission().Times)
            {
                // There is no PENDING branch here, so a result that is still pending leaves the
                // bar and title as they were.
                switch (_mission.Result)
                {
                    case GameResult.RED:
                        resultImage.color = new Color(0.59f, 0.15f, 0.15f);
						TxtTitle.text = string.Format("第{0}次出征         {1}个阻止{2}个出征         出征失败",(_mission.Times + 1).ToString(), _mission.Damage.ToString(),_mission.Protect.ToString());
						break;
                    case GameResult.BLUE:
						resultImage.color = new Color(0.21f, 0.48f, 0.76f);
						TxtTitle.text = string.Format("第{0}次出征         {1}个阻止,{2}个出征         出征成功!",(_mission.Times + 1).ToString(),_mission.Damage.ToString(), _mission.Protect.ToString());
                        break;
                }
            }
        }

        private void onSpeakingInTurn(INotification notification)
        {
            Room room=App.getRoom(getAppId());
            if (_mission.Times == room.getCurrentMission().Times)
            {
                // Adds only the newest team; the earlier ones were already created by show or by
                // earlier calls.
                createTeam(_mission.getCurrentTeam());
            }
		}

		private void createTeam(Team team)
		{
			GameObject itemObject = Instantiate(prefabTeam);
			itemObject.transform.SetParent(Content.transform);
			itemObject.transform.localScale = Vector2.one;
			TeamItemExt item = itemObject.GetComponent<TeamItemExt>();
			item.Team = team;
			item.show();
			// The layout of this row is refreshed after each team is added.
			CommonMediatorMethods.UpdateLayout(this.gameObject.GetComponent<RectTransform>());
		}

		public Mission Mission
		{
			get
			{
				return _mission;
			}
			set
			{
				_mission = value;
			}
		}
    }
}
