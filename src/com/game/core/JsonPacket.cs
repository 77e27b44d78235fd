/*
 * Wraps a LitJson JsonData tree as a packet. One of three constructors fills it: from an existing
 * tree, from parsed JSON text, or as a new object that holds only an id under the "pid" key.
 * PutValue adds fields, the getters read them back, and serialize turns the whole tree into UTF-8
 * JSON bytes.
 */
using LitJson;
using System.Text;

namespace com.game.core
{
    public class JsonPacket : IPacket
    {
        /// <summary>
        /// Key under which the packet id is stored and from which pid() reads it back.
        /// </summary>
        public static string PID = "pid";

        JsonData data;

        public JsonPacket(JsonData value)
        {
            data = value;
        }

        public JsonPacket(string jsonStr)
        {
            data = JsonMapper.ToObject(jsonStr);
        }

        public JsonPacket(int pid)
        {
            data= new JsonData();
            data[PID] = pid;
        }

        public bool Contains(string key)
        {
            return data.Contains(key);
        }

        /// <summary>
        /// Returns the id as text whatever its stored type, so a packet built with 1001 gives
        /// "1001".
        /// </summary>
        public string pid()
        {
            return data[PID].ToString();
        }

        public void PutValue(string key, object value)
        {
            data[key] = new JsonData(value);
        }

        /// <summary>
        /// The typed getters convert through the value's text form, so the stored value must print
        /// as something the target Parse accepts; for example, 3 prints "3" and int.Parse gives 3.
        /// </summary>
        public bool GetBool(string key)
        {
            return bool.Parse(data[key].ToString());
        }

        public float GetFloat(string key)
        {
            return float.Parse(data[key].ToString());
        }

        public double GetDouble(string key)
        {
            return double.Parse(data[key].ToString());
        }

        public long GetLong(string key)
        {
            return long.Parse(data[key].ToString());
        }


        public int GetInt(string key)
        {
            return int.Parse(data[key].ToString());
        }

        /// <summary>
        /// Unlike the typed getters, this method and GetString check Contains first and return null
        /// for an absent key.
        /// </summary>
        public JsonData GetData(string key)
        {
            if (data.Contains(key))
            {
                return data[key];
            }
            return null;
        }

        public string GetString(string key)
        {
            if (data.Contains(key))
            {
                if (data[key] == null)
                {
                    return null;
                }
                return data[key].ToString();
            }
            return null;
        }

        public byte[] serialize()
        {
            return Encoding.UTF8.GetBytes(data.ToJson());
        }
    }
}
