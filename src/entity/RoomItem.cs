/*
 * Plain data for one entry in a room list: name, id, state, player counts, level, description,
 * round, league and password, with Pwd defaulting to an empty string.
 */
namespace com.avalon.entity
{
    public class RoomItem
    {
        public string Name { get; set; }
        public int Id { get; set; }
        public int State { get; set; }
        public int PlayerCount { get; set; }

        public int Level { get; set; }

        public string Des { get; set; }

        public int Round { get; set; }

        public int League { get; set; }

        public int MaxPlayerCount { get; set; }

        /// <summary>
        /// 房间未加密,为“”；加密则为密码
        /// </summary>
        public string Pwd { get; set; } = "";

        public RoomItem()
        {
            
        }

    }
}
