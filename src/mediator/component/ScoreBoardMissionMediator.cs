/*
 * Renders one mission row of the score board. show first spawns a ScoreBoardTeamMediator row for
 * each team in Mission.Teams, then one vote head for each expedition entry, counting true and
 * false votes as it goes. Last, it writes the one-based round, tints the expedition background by
 * the mission result and writes the vote tally. Mission must be set before show is called.
 */
using System;
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class ScoreBoardMissionMediator : AvalonAppMediator
    {
        public GameObject PreFabPlayer;
        public GameObject PrefabTeam;
        public GameObject TeamList;
        public GameObject expedition;
        public Text TxtRound;
        public Text TxtResult;

        public override void OnRegister()
        {
        }

        public ScoreBoardMission Mission { get; set; }

        public void show()
        {
            foreach (var scoreBoardTeam in Mission.Teams)
            {
                // Each team row is handed its data and drawn straight away. The scale is reset to
                // one after reparenting under the list.
                var teamObject = Instantiate(PrefabTeam);
                teamObject.transform.SetParent(TeamList.transform);
                teamObject.transform.localScale = Vector2.one;
                var teamMediator = teamObject.GetComponent<ScoreBoardTeamMediator>();
                teamMediator.Team = scoreBoardTeam;
                teamMediator.show();
            }

            var support = 0;
            var stop = 0;

            // Copies the expedition entries so the sort below does not reorder Mission.Expedition
            // itself.
            var list =
                new List<KeyValuePair<PlayerItem, bool>>(Mission.Expedition);
            // Orders heads by ascending seat index. For indices 3 and 1 the comparer returns 1, so
            // 1 is placed first.
            list.Sort((s1, s2) => (s2.Key.Index < s1.Key.Index) ? 1 : -1);
            foreach (var item in list)
            {
                var headObject = Instantiate(PreFabPlayer);
                headObject.transform.SetParent(expedition.transform);
                headObject.transform.localScale = Vector2.one;
                var head = headObject.GetComponent<ScoreBoardHeadMediator>();
                head.PlayerItem = item.Key;
                head.Vote = item.Value;
                // ImgVote is switched on here, so expedition heads always show their vote.
                head.ImgVote.gameObject.SetActive(true);
                head.show();
                if (item.Value)
                {
                    support++;
                }
                else
                {
                    stop++;
                }
            }

            TxtRound.text = string.Format("第{0}次出征", Mission.round+ 1);
            var expeditionImage = expedition.GetComponent<Image>();
            // RED and ASSASSINATE share a red-dominant tint and BLUE gets a blue-dominant one. Any
            // other result keeps the image's current colour.
            switch ((GameResult) Mission.result)
            {
                case GameResult.RED:
                case GameResult.ASSASSINATE:
                    expeditionImage.color = new Color(0.54901963f, 0.16470589f, 0.16470589f);
                    break;
                case GameResult.BLUE:
                    expeditionImage.color = new Color(0.16470589f, 0.30980393f, 0.54901963f);
                    break;
            }

            // Only RED picks the first outcome word; every other result, ASSASSINATE included,
            // picks the second. With two true votes and one false vote, support is 2 and stop is
            // 1.
            TxtResult.text = string.Format("{0}个支持,{1}个阻止,出征{2}", support, stop, Mission.result == (int)GameResult.RED ? "失败" : "成功");
        }
    }
}
