/*
 * Bundles a sender Player, a text and an MSGType, all fixed at construction, with a dictionary for
 * extra values put later by key.
 */
using com.avalon.constant;
using System.Collections.Generic;

namespace com.avalon.entity
{
    public class MessageItem
    {
        private Player _player;
        private string _msg;
        private MSGType _type;
        private  Dictionary<string, object> _data;

        public MessageItem(Player player, string msg, MSGType type)
        {
            _player = player;
            _msg = msg;
            _type = type;
            _data = new Dictionary<string, object>();
        }

        public void putData(string key,object value) {
            _data[key] = value;
        }

        public T getData<T>(string key) {
            // Throws KeyNotFoundException when the key was never put, and InvalidCastException
            // when the stored value is not a T.
            return (T)_data[key];
        }

        public Player Player
        {
            get { return _player; }
        }

        public string Msg
        {
            get { return _msg; }
        }

        public MSGType Type
        {
            get { return _type; }
        }
    }
}
