/*
 * Plain record of a player id, nickname, diamond amount and a long time value.
 */
namespace com.avalon.entity
{
    public class TransformVO
    {
        public int playerId;

        public string nickname;

        public int diamond;

        public long time;
    }
}
