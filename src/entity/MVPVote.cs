/*
 * MVPVote groups a Player result, a list of integers in Unvote and the MVPVoteItem entries in
 * Vote; each MVPVoteItem holds a score, an index and the integers in Voter. The lists are created
 * in the constructors and exposed without setters, so callers fill them in place.
 */
using System.Collections.Generic;

namespace com.avalon.entity {
    public class MVPVote {
        private Player mvp;
        private List<int> unvote;
        private List<MVPVoteItem> vote;

        public MVPVote(){
            unvote = new List<int>();
            vote = new List<MVPVoteItem>();
        }

        public Player Mvp{
            set{mvp = value;}
            get{return mvp;}
        }

        public List<int> Unvote{
            get{return unvote;}
        }

        public List<MVPVoteItem> Vote{
            get{return vote;}
        }
    }

    public class MVPVoteItem {
        private int score;
        private int index;
        private List<int> voter;
        public MVPVoteItem(){
            voter = new List<int>();
        }

        public int Score{
            set{score = value;}
            get{return score;}
        }

        public int Index{
            set{index = value;}
            get{return index;}
        }

        public List<int> Voter{
            get{return voter;}
        }
    }
}
