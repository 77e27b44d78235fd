/*
 * Wraps the avalon.db SQLite file in static helpers that open a new SqliteDatabase for every call.
 * The config table keeps name/value pairs such as sex, audio, bgm, declaration and code. The
 * assetbundle table keeps a status and a version for each bundle id, and the smallAvatar table
 * records url and small pairs. Every string value is escaped and formatted straight into the SQL
 * text.
 */
using System;
using System.Data;

namespace com.avalon.platform.utils
{
    public class SqliteHelp
    {
        private static string dbname = "avalon.db";
        
        #region sex

        public static void writeSexValue(string sex)
        {
            // Inserts a new row. Writing the same name twice adds a second row, and readConfig
            // returns only the first.
            insertConfig("sex", sex);
        }
        
        public static string readSexValue()
        {
            return readConfig("sex");
        }
        
        #endregion
        
        #region declaration

        public static void writeDeclarationValue(int read)
        {
            insertConfig("declaration",read.ToString());
        }
        
        public static int readDeclarationValue()
        {
            // Returns the value written, or 0 when no declaration row exists.
            string value = readConfig("declaration");
            if (value!=null)
            {
                // Throws FormatException if the stored text is not an integer.
                return int.Parse(value);
            }
            return 0;
        }
        
        #endregion
        
        #region audio

        public static void writeAudioConfig(string value)
        {
            insertConfig("audio",value);
        }
        
        public static void updateAudioConfig(string value)
        {
            // Changes only an existing row, so writeAudioConfig must have run first, or nothing is
            // stored.
            updateConfig("audio",value);
        }
        
        public static string readAudioConfig()
        {
            return readConfig("audio");
        }
        
        #endregion
        
        #region bgm

        public static void writeBGMConfig(string value)
        {
            insertConfig("bgm",value);
        }
        
        public static void updateBGMConfig(string value)
        {
            // Like updateAudioConfig, this needs a row already added by writeBGMConfig.
            updateConfig("bgm",value);
        }
        
        public static string readBGMConfig()
        {
            return readConfig("bgm");
        }
        
        #endregion
        
        #region assetbundle database

        public static int readVersion(string name)
        {
            DataRow dataRow = read(name);
            if (dataRow!=null)
            {
                // The cast unboxes the value, so the column must come back as a boxed int.
                return (int)dataRow["v"];
            }
            // A result of -1 means the bundle has no row.
            return -1;
        }
        
        public static int readStatus(string name)
        {
            DataRow dataRow = read(name);
            if (dataRow!=null)
            {
                return (int)dataRow["s"];
            }
            // When no row exists, the status is 0.
            return 0;
        }

        public static void write(string name, int status, int version)
        {
            SqliteDatabase sqlDB = new SqliteDatabase(dbname);
            // Adds a row without checking for an existing id. update, by contrast, changes only
            // existing rows.
            sqlDB.ExecuteNonQuery(String.Format("insert into assetbundle ('id','s','v') values('{0}', {1},{2})", escape(name), status,version));
        }
        
        public static DataRow read(string name)
        {
            SqliteDatabase sqlDB = new SqliteDatabase(dbname);
            DataTable dt= sqlDB.ExecuteQuery(String.Format("SELECT * FROM assetbundle where id='{0}'",escape(name)));
            if (dt.Rows.Count>0)
            {
                // Only the first matching row is returned, and null means no match.
                return dt.Rows[0];
            }
            return null;
        }
        
        public static void update(string name, int status, int version)
        {
            SqliteDatabase sqlDB = new SqliteDatabase(dbname);
            sqlDB.ExecuteNonQuery(String.Format("update assetbundle set s={0},v={1} where id='{2}'",status,version,escape(name)));
        }
        
        #endregion

        #region small Avatar

        public static void insertSmallAvatar(string remotePath,bool small)
        {
            SqliteDatabase sqlDB = new SqliteDatabase(dbname);
            // The bool is formatted as "True" or "False", and readSamllAvatar must query with the
            // same text.
            sqlDB.ExecuteNonQuery(String.Format("insert into smallAvatar values('{0}','{1}')",escape(remotePath),small));
        }
        
        public static DataRow readSamllAvatar(string url,bool small)
        {
            SqliteDatabase sqlDB = new SqliteDatabase(dbname);
            // Matches on both url and the "True"/"False" text, so an entry stored with one small
            // value is not found with the other.
            DataTable dt= sqlDB.ExecuteQuery(String.Format("SELECT * FROM smallAvatar where url='{0}' and small='{1}'",escape(url),small));
            if (dt.Rows.Count>0)
            {
                return dt.Rows[0];
            }
            return null;
        }
        
        public static void removeAllSmallAvatar()
        {
            SqliteDatabase sqlDB = new SqliteDatabase(dbname);
            sqlDB.ExecuteNonQuery("delete from smallAvatar");
        }
        #endregion
        
        #region "config"

        public static string readConfig(string name)
        {
            SqliteDatabase sqlDB = new SqliteDatabase(dbname);
            DataTable dt= sqlDB.ExecuteQuery(String.Format("SELECT value FROM config where name='{0}'",escape(name)));
            if (dt.Rows.Count>0)
            {
                // Returns the first row's value, or null when the name has no row.
                return (string)dt.Rows[0]["value"];
            }
            return null;
        }

        private static void insertConfig(string name,string value)
        {
            SqliteDatabase sqlDB = new SqliteDatabase(dbname);
            sqlDB.ExecuteNonQuery(String.Format("insert into config values('{0}','{1}')",escape(name),escape(value)));
        }
        
        private static void updateConfig(string name,string value)
        {
            SqliteDatabase sqlDB = new SqliteDatabase(dbname);
            // Updates every row with this name. If there are none, nothing is written.
            sqlDB.ExecuteNonQuery(String.Format("update config set value='{0}' where name='{1}'",escape(value),escape(name)));
        }
        
        private static void removeConfig(string name)
        {
            SqliteDatabase sqlDB = new SqliteDatabase(dbname);
            sqlDB.ExecuteNonQuery(String.Format("delete from config where name='{0}'",escape(name)));
        }

        // 转义SQL字符串中的单引号
        private static string escape(string value)
        {
            // Doubles each single quote, so "it's" becomes "it''s". A null stays null, and
            // String.Format renders it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        #region "accessToken"

        // 微信完成授权后的code
        public static void updateCodeValue(string code)
        {
            // Changes the code row only if one already exists.
            updateConfig("code",code);
        }

        #endregion
        
    }
}
