/*
 * Holds one direct message: sender and recipient ids and nicknames, the sender's head, the
 * content, a creation time as a long and a read flag.
 */
namespace com.avalon.entity
{
    public class PersonalMessageVO
    {
        public int Id { get; set; }
        public int FromPlayer { get; set; }
        public bool HasBeenRead { get; set; }
        public int ToPlayer { get; set; }
        public long CreateTime { get; set; }
        public string ToPlayerNickname { get; set; }
        public string FromPlayerNickname { get; set; }
        public string Content { get; set; }
        public string FromPlayerHead { get; set; }
    }
}
