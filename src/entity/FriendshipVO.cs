/*
 * Links a Player to a room id and room name under its own Id; Player starts as an empty instance.
 */
namespace com.avalon.entity
{
    public class FriendshipVO
    {
        public FriendshipVO()
        {
            Player = new Player();
        }

        public int Id { get; set; }

        public int RoomId { get; set; }

        public string RoomName { get; set; }

        public Player Player { get; set; }
    }
}
