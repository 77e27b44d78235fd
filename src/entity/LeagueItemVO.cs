/*
 * Holds one league's display data behind setters that store values unchecked. String fields start
 * as empty strings and the founding date as DateTime(1,1,1), so an unset field is not null. The
 * image property names a PNG whose local path and remote URL are rebuilt on each read.
 */
using System;
using com.avalon.constant;
using UnityEngine;

namespace com.avalon.entity
{
    public class LeagueItemVO
    {
        private int founderId;
        private string _leagueName = "";
        private string _leagueOwner = "";
        /// <summary>
        /// DateTime(1,1,1) is the same value as DateTime.MinValue.
        /// </summary>
        private DateTime _leagueFoundedDate = new DateTime(1, 1, 1);
        private int _leagueOrderId;
        private int _leagueMemberNum;
        private double _leagueStrength;
        private string _leagueDesc = "";
        private long _leagueCreatedTime;
        private bool _myLeague;
        private bool _validate;

        public int FounderId
        {
            get { return founderId; }
            set { founderId = value; }
        }

        public int LeagueOrderId
        {
            get { return _leagueOrderId; }
            set { _leagueOrderId = value; }
        }

        /// <summary>
        /// Id is auto-implemented and separate from LeagueOrderId and FounderId.
        /// </summary>
        public int Id
        {
            get ;
            set;
        }

        public string LeagueName
        {
            get { return _leagueName; }
            set { _leagueName = value; }
        }

        public string LeagueOwner
        {
            get { return _leagueOwner; }
            set { _leagueOwner = value; }
        }

        public DateTime LeagueFoundedDate
        {
            get { return _leagueFoundedDate; }
            set { _leagueFoundedDate = value; }
        }

        public int LeagueMemberNum
        {
            get { return _leagueMemberNum; }
            set { _leagueMemberNum = value; }
        }

        public double LeagueStrength
        {
            get { return _leagueStrength; }
            set { _leagueStrength = value; }
        }

        public string LeagueDesc
        {
            get { return _leagueDesc; }
            set { _leagueDesc = value; }
        }

        public bool MyLeague
        {
            get { return _myLeague; }
            set { _myLeague = value; }
        }

        public long LeagueCreatedTime
        {
            get { return _leagueCreatedTime; }
            set { _leagueCreatedTime = value; }
        }

        public bool Validate
        {
            get { return _validate; }
            set { _validate = value; }
        }

        public string persistentDataPath
        {
            get
            {
                // Only the Windows player uses a backslash; e.g. image crest gives the persistent
                // data path, a separator, then crest.png. A null image joins as empty, leaving
                // just .png.
                return Application.platform == RuntimePlatform.WindowsPlayer
                    ? Config.persistentDataPath + "\\" + image + ".png"
                    : Config.persistentDataPath + "/" + image + ".png";
            }
        }

        public string downloadingURL
        {
            // Unlike the local path, the separator here is always a forward slash, placed between
            // Config.LeagueImg and the name.
            get { return Config.LeagueImg + "/" + image + ".png"; }
        }

        public string image { get; set; }
    }
}
