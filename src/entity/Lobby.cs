/*
 * Holds a lobby's room list and player list, both created empty in the constructor, with the room
 * list shared by reference through RoomItems. Lookups and removals match by Id and act on the
 * first match only; adds do not check for duplicates.
 */
using System.Collections.Generic;

namespace com.avalon.entity
{
    public class Lobby
    {
        private List<RoomItem> _RoomVos;
        private List<Player> _players;

        public Lobby()
        {
            _RoomVos = new List<RoomItem>();
            _players = new List<Player>();
        }



        public void addRoomItem(RoomItem roomItem)
        {

            _RoomVos.Add(roomItem);
        }

        /// <summary>
        /// Returns the live list, so callers that add to it or clear it change the lobby.
        /// </summary>
        public List<RoomItem> RoomItems()
        {
            return _RoomVos;
        }

        public void ClearRoom() {
            _RoomVos.Clear();
        }

        public void ClearPlayer() {
            _players.Clear();
        }

        public Player findPlayer(int playerId)
        {
            foreach (Player player in _players)
            {
                if (player.Id==playerId)
                {
                    return player;
                }
            }
            return null;
        }

        public void removePlayer(int playerId)
        {
            foreach (Player player in _players)
            {
                if (player.Id == playerId)
                {
                    // Breaking right after Remove keeps the foreach valid; continuing would throw
                    // because the list changed during enumeration.
                    _players.Remove(player);
                    break;
                }
            }
        }

        public void addPlayer(Player player)
        {
            _players.Add(player);
        }

        public void removeRoom(int id)
        {
            foreach (var room in _RoomVos)
            {
                if (room.Id == id)
                {
                    _RoomVos.Remove(room);
                    break;
                }
            }
        }
    }
}
