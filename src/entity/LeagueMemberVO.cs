/*
 * Pairs a member Id with a Player that starts as an empty instance.
 */
using UnityEngine;

namespace com.avalon.entity
{
    public class LeagueMemberVO
    {
        public LeagueMemberVO()
        {
            Player = new Player();
        }
        public int Id { get; set; }
        public Player Player { get; set; }
    }
}
