/*
 * Wraps a Hashtable of values keyed by strings, into which the constructor stores the event code
 * under Constants.CODE, defaulting to 0; GetCode reads it back as an int.
 */
using System.Collections;
using System.Collections.Generic;
using com.game.core;

namespace com.avalon.entity
{
    public class GameEvent
    {
        private Hashtable data;

        public GameEvent(int code=0) {
            data = new Hashtable();
            putData<int>(Constants.CODE, code);
        }

        public int GetCode()
        {
            return (int)data[Constants.CODE];
        }

        public T getData<T>(string key)
        {
            // A missing key yields null from the Hashtable, which casts to null for reference
            // types but throws for value types; a stored value of another type throws
            // InvalidCastException.
            return (T)data[key];
        }

        public void putData<T>(string key,T value)
        {
            data[key] = value;
        }

        public bool HasKey(string key) {
            return data.ContainsKey(key);
        }

        public List<string> getKeyList() {
            List<string> list = new List<string>();
            foreach (string key in data.Keys) {
                list.Add(key);
            }
            return list;
        }
    }
}
