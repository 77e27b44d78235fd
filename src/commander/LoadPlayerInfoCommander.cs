/*
 * Builds or refreshes another player's profile from a server packet and broadcasts it as
 * PLAYER_INFO. On code 0, it reuses the Player already in the current room with that id, if there
 * is one, so that room views see the new values. Otherwise it fills a fresh Player. Assign then
 * copies the "userInfo" fields onto it. This handler has no try/catch, so parse errors reach its
 * caller.
 */
using PureMVC.Interfaces;
using com.game.core;
using com.avalon.entity;
using com.avalon.constant;
using LitJson;


namespace com.avalon.commander
{
    public class LoadPlayerInfoCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket jp = notification.Body as JsonPacket;
            int code = jp.GetInt(Constants.CODE);

            if (code == 0)
            {
                // These defaults hold when the packet carries no league. The league name is read
                // only when "leagueId" is present.
                int leagueId = 0;
                string leagueName = "";
                if (jp.Contains("leagueId"))
                {
                    leagueId = jp.GetInt("leagueId");
                    leagueName = jp.GetString("leagueName");
                }
                
                JsonData userInfo = jp.GetData("userInfo");

                int id = (int) userInfo["id"];
                Player player = null;
                // The room may be null, for example outside a room. In that case the lookup is
                // skipped.
                Room room = App.getRoom(m_AppId);
                if (room != null)
                {
                    player = room.findPlayer(id);
                }
                
                if(player == null)
                {
                    player = new Player();
                }
                // The id and league fields are set before Assign copies the rest.
                player.Id = id;
                player.LeagueName = leagueName;
                player.LeagueId = leagueId;
                Assign(userInfo, player);
                SendNotification(AvalonConstants.PLAYER_INFO, player);
            }
            else
            {
                SendNotification(AvalonConstants.HINT_INFO, MSG.NETWORK_ERROR);
            }
        }

        /// <summary>
        /// Copies the profile fields from userInfo onto the player, including the nested avatarVO
        /// object.
        /// </summary>
        private void Assign(JsonData userInfo, Player player)
        {
            player.Coin = (int) userInfo["coin"];
            player.Nickname = userInfo["nickname"].ToString();
            player.Sex = (byte) (int)userInfo["sex"];
            player.Charm = (int) userInfo["charm"];
            player.score = (int)userInfo["score"];
            player.totalGames = (int) userInfo["totalGames"];
            player.victoryGames = (int) userInfo["victoryGames"];
            player.mvp = (int)userInfo["mvp"];
            player.Diamonds = (int) userInfo["diamond"];
            // Avatar.Id comes from the flat "avatar" field, while Avatar.ItemId below comes from
            // avatarVO's "id".
            player.Avatar.Id = (int)userInfo["avatar"];
            player.Title = userInfo["title"].ToString();
			JsonData avatar = userInfo["avatarVO"];
			player.Avatar.FileName = avatar ["fileName"].ToString ();
			player.Avatar.ItemId = (int)avatar ["id"];
			player.Avatar.TargetVersionNum = (int)avatar ["version"];
            player.Head = userInfo["headImgUrl"].ToString();
            player.playscore = (int)userInfo["playScore"];
        }

    }
}
