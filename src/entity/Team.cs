/*
 * Records one proposed team: member seat indexes, a leader, a round number and one vote per key.
 * Votes sit in a ConcurrentDictionary, and addVote overwrites, so a second vote under the same key
 * replaces the first. result() turns the vote count into one of three codes.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace com.avalon.entity
{
    public class Team
    {
        private List<short> members = new List<short>();
        private ConcurrentDictionary<int, bool> votes = new ConcurrentDictionary<int, bool>();

        private int playerCount;

        private int leader;

        private int round;

        public ConcurrentDictionary<int, bool> getvotes()
        {
            return votes;
        }

        public List<short> getMember()
        {
            return members;
        }

        public Team(int playerCount, int leader)
        {
            this.playerCount = playerCount;
            this.leader = leader;
        }

        public int Leader
        {
            get { return leader; }
            set { leader = value; }
        }

        public void addMember(short member)
        {
            members.Add(member);
        }

        /// <summary>
        /// 投票结果
        /// -1 未知
        ///  1 通过
        ///  2 不同意
        /// </summary>
        public int result()
        {
            int agreeCount = 0;
            int opposeCount = 0;
            // Examples: 3 agree and 2 oppose return 1; a 2–2 tie returns 2 because agree must be
            // strictly greater; no votes at all return -1.
            foreach (KeyValuePair<int, bool> pair in votes)
            {
                if (pair.Value)
                {
                    agreeCount++;
                }
                else
                {
                    opposeCount++;
                }
            }
            if (agreeCount == 0 && opposeCount == 0)
            {
                return -1;
            }
            return agreeCount > opposeCount ? 1 : 2;
        }

        public void addVote(int voteKey, bool voteValue)
        {
            votes[voteKey] = voteValue;
        }

        /// <summary>
        /// List.Remove drops only the first occurrence of the index.
        /// </summary>
        public void removeMember(short index)
        {
            members.Remove(index);
        }

        /// <summary>
        /// A linear scan over the members, with the same result as members.Contains.
        /// </summary>
        public bool constains(short index)
        {
            foreach (short i in members)
            {
                if (i == index)
                {
                    return true;
                }
            }
            return false;
        }

        public int getRound()
        {
            return round;
        }

        public void setRound(int i)
        {
            round = i;
        }

        public void removeAllMember()
        {
            members.Clear();
        }
    }
}
