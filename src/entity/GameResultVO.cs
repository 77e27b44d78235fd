/*
 * Describes a finished game: its id, room, start and stop times, result code, mvp and killed
 * values, and one PlayerItem per player. PlayerItem compares by Index, so List.Sort orders the
 * Items list by that value.
 */
using System;
using System.Collections.Generic;

namespace com.avalon.entity
{
    public class GameResultVO
    {

        public List<PlayerItem> Items = new List<PlayerItem>();

        public long startTime { get; set; }

        public long stopTime { get; set; }

        public String GameId { get; set; }

        public int GameResult { get; set; }

        public String roomName { get; set; }

        public int roomId { get; set; }

        public int mvp { get; set; }

        public int killed { get; set; }

        /// <summary>
        /// Linear scan returning the first item whose Index matches, or null when none does.
        /// </summary>
        public PlayerItem findItem(int index){
            foreach (PlayerItem item in Items) {
                if (item.Index == index) {
                    return item;
                }
            }
            return null;
        }
    }

    public class PlayerItem : IComparable<PlayerItem>
    {
        public int Role { get; set; }
        public int Index { get; set; }
        public int Player { get; set; }
        public string Nickname { get; set; }
        public string Head { get; set; }
        public bool killed { get; set; }
        public bool mvp { get; set; }// MVP

        /// <summary>
        /// Orders items by Index ascending; equal indexes compare as 0.
        /// </summary>
        public int CompareTo(PlayerItem playerItem)
        {
            // A null argument throws here, so a list being sorted must not contain null items.
            if (playerItem.Index == Index)
            {
                return 0;
            }
            if (playerItem.Index<Index)
            {
                return 1;
            }
            return -1;
        }
    }
}
