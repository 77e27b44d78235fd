/*
 * Renders one team-building attempt on the score board: the member heads, the vote heads with
 * their vote sprites, the one-based attempt number, the leader's head and a result text. Team must
 * be set before show runs.
 */
using System;
using com.avalon.entity;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class ScoreBoardTeamMediator : AvalonAppMediator
    {
        public GameObject memberContent;
        public GameObject PreFabPlayer;
        public Text TxtRound;
        public Text TxtResult;
        public ScoreBoardHeadMediator Leader;
        public GameObject VoteContent;

        public override void OnRegister()
        {
        }

        public ScoreBoardTeam Team { set; get; }

        public void show()
        {
            // Sorts Team.members in place, so the caller's list keeps the new order. The order
            // comes from PlayerItem's own CompareTo.
            Team.members.Sort((a, b) => a.CompareTo(b));
            foreach (var playerItem in Team.members)
            {
                var headObject = Instantiate(PreFabPlayer);
                headObject.transform.SetParent(memberContent.transform);
                headObject.transform.localScale = Vector2.one;
                var head = headObject.GetComponent<ScoreBoardHeadMediator>();
                head.PlayerItem = playerItem;
                // Member heads leave Vote unset and do not touch ImgVote, so their vote image
                // stays as the prefab has it.
                head.show();
            }

            foreach (var item in Team.vote)
            {
                var headObject = Instantiate(PreFabPlayer);
                headObject.transform.SetParent(VoteContent.transform);
                headObject.transform.localScale = Vector2.one;
                var head = headObject.GetComponent<ScoreBoardHeadMediator>();
                head.PlayerItem = item.Key;
                head.Vote = item.Value;
                head.ImgVote.gameObject.SetActive(true);
                head.show();
            }

            // Index is zero-based, so Index 0 shows as 1.
            TxtRound.text = string.Format("第{0}次组队", Team.Index +1);
            Leader.PlayerItem = Team.Leader;
            Leader.show();
            // Result 0 selects the first text; any other value selects the second.
            TxtResult.text = Team.Result == 0 ? "组队失败" : "组队成功";
        }
    }
}
