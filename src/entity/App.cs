/*
 * Keeps process-wide registries of lobbies, rooms and accounts, each in a static dictionary keyed
 * by an app id string. Lobbies and accounts are created on first lookup and cached, so every
 * caller with the same id gets the same instance. Rooms must be added explicitly, and getRoom
 * returns null for an unknown id. Replacing or removing a room stops the old room's timer first.
 */
using System.Collections.Generic;

namespace com.avalon.entity
{
    public class App
    {
        public static string APP_ID = "avalon";
        static readonly Dictionary<string, Lobby> Lobbies = new Dictionary<string, Lobby>();
        static readonly Dictionary<string, Room> Rooms = new Dictionary<string, Room>();

        static readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        
        public static Lobby getLobby(string appId)
        {
            Lobby lobby;
            if (Lobbies.ContainsKey(appId))
            {
                lobby = Lobbies[appId];
            }
            else
            {
                lobby = new Lobby();
                Lobbies[appId] = lobby;
            }
            return lobby;
        }

        public static Room getRoom(string appId)
        {
            if (!Rooms.ContainsKey(appId))
            {
                return null;
            }
            return Rooms[appId];
        }

        public static void addRoom(string appId, Room room)
        {
            // Removing first stops the timer of any room already stored under this id before the
            // entry is overwritten.
            removeRoom(appId);
            Rooms[appId] = room;
        }

        public static Account getAccount(string appId)
        {
            Account account;
            if (Accounts.ContainsKey(appId))
            {
                account = Accounts[appId];
            }
            else
            {
                account = new Account();
                Accounts[appId] = account;
            }
            return account;
        }

        public static void removeAccount(string appId)
        {
            if (Accounts.ContainsKey(appId))
            {
                Accounts.Remove(appId);
            }
        }

        public static void removeRoom(string mAppId)
        {
            if (Rooms.ContainsKey(mAppId))
            {
                Rooms[mAppId].stopTimer();
            }
            // Dictionary.Remove returns false rather than throwing when the id is absent, so an
            // unknown id passes through without effect.
            Rooms.Remove(mAppId);
        }


    }
}
