/*
 * Builds a JWT view from token segments the caller has already split: the first two are
 * Base64-decoded and parsed with JsonUtility into the serializable Header and Payload classes.
 */
using com.game.utils;
using UnityEngine;

namespace com.avalon.entity
{
    public class JWT
    {
        public Header header;
        public Payload payload;

        public JWT(string[] identityTokenStr) {
            // The array needs at least two elements; a third, if present, is not read.
            string json = Base64.Base64Decode(identityTokenStr[0]);
            header = JsonUtility.FromJson<Header>(json);
            json = Base64.Base64Decode(identityTokenStr[1]);
            payload = JsonUtility.FromJson<Payload>(json);
        }


    }

    [System.Serializable]
    public class Header
    {
        public string kid; //Apple公钥id
        public string alg; //加密方式
    }

    [System.Serializable]
    public class Payload
    {
        public string iss; //服务器地址: https://appleid.apple.com
        public string aud; //开发者账号
        public int exp; //JWT有效截至时间 UTC 秒
        public int iat; //JWT有效开始时间 UTC 秒
        public string sub;//证书id
        public string c_hash;
        public int auth_time; //授权时间 UTC 秒
    }
}
