/*
 * Holds one request record: an Id, a creation time, an integer Statue and a Player that starts as
 * an empty instance rather than null.
 */
using System;

namespace com.avalon.entity
{
    public class FriendshipRequestVO
    {
        public FriendshipRequestVO()
        {
            Player = new Player();
        }

        public int Id { get; set; }

        public DateTime CreateDate { get; set; }

        public int Statue { get; set; }

        public Player Player { get; set; }
    }
}
