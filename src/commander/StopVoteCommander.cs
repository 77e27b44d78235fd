/*
 * Applies a team vote's results. Each vote entry is added to the current team as a seat index and
 * a yes or no, the timers drop to 0, and the account may act again. The team's vote map is then
 * split into agree and objection lists of one-based seat numbers. The team's result() picks the
 * message, mes1014 when it returns 1 and mes1008 otherwise, and STOP_VOTE carries both lists in a
 * GameEvent.
 */
using UnityEngine;
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;
using System.Collections.Generic;


namespace com.avalon.commander
{
    public class StopVoteCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;
            LitJson.JsonData votes = dp.GetData("vote");
            Room room = App.getRoom(m_AppId);
            Team team = room.getCurrentMission().getCurrentTeam();
            foreach (LitJson.JsonData data in votes)
            {
                Debug.Log(data);
                // The JSON values are read as int and then narrowed to short for the seat, and as
                // bool for the vote.
                team.addVote((short)(int)data["index"], (bool)data["value"]);
            }
            room.EventTime = 0;
            room.TotalTime = 0;
            App.getAccount(m_AppId).IsAction = true;

            List<int> agreeList = new List<int>();
            List<int> objectionList = new List<int>();
            foreach (KeyValuePair<int, bool> pair in room.getCurrentMission().getCurrentTeam().getvotes())
            {
                if (pair.Value)
                {
                    agreeList.Add(pair.Key + 1);
                }
                else
                {
                    objectionList.Add(pair.Key + 1);
                }
            }
            if (room.getCurrentMission().getCurrentTeam().result() == 1)
            {
                // Each list is joined with commas plus the seat suffix 号, or replaced by 无 when
                // empty. For example, objections [2, 5] and no agreements give "2,5号" and "无".
                // Objections are always passed before agreements.
                room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1014", objectionList.Count > 0 ? string.Join(",", objectionList) + "号" : "无", agreeList.Count > 0 ? string.Join(",", agreeList) + "号" : "无");
            }
            else
            {
                room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1008", objectionList.Count > 0 ? string.Join(",", objectionList) + "号" : "无", agreeList.Count > 0 ? string.Join(",", agreeList) + "号" : "无");
            }

            GameEvent e = new GameEvent(0);
            e.putData<List<int>>("agree", agreeList);
            e.putData<List<int>>("objection", objectionList);
            this.SendNotification(AvalonConstants.STOP_VOTE, e);
        }
    }


}
