/*
 * Pairs a LocalOrderId with a Player that starts as an empty instance.
 */
namespace com.avalon.entity
{
    public class PlayerOrderVO
    {
        public PlayerOrderVO() {
            Player = new Player();
        }

        public int LocalOrderId { get; set; }

        public Player Player { get; set; }
    }
}
