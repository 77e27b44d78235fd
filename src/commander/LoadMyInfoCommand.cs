/*
 * Copies the signed-in player's profile from a server packet onto the shared Account for this app
 * id, then raises LOAD_MY_INFO. The league id is read from the packet's top level. Every other
 * field comes from the nested "userInfo" object, and the avatar comes from its nested "avatarVO".
 * The fields are written in place, one at a time.
 */
using System;
using com.avalon.entity;
using com.game.core;
using com.avalon.constant;
using LitJson;
using PureMVC.Interfaces;
using UnityEngine;

namespace com.avalon.commander
{
    public class LoadMyInfoCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket jp = notification.Body as JsonPacket;
                // This is the shared account object, so other code sees each assignment at once.
                Account account = App.getAccount(m_AppId);
                // leagueId is a top-level packet field, not part of userInfo.
                account.LeagueId = jp.GetInt("leagueId");
                JsonData user = jp.GetData("userInfo");
                // If any cast or lookup from here on throws, the fields already assigned stay
                // changed, and LOAD_MY_INFO is not sent.
                account.Coin = (int)user["coin"];
                account.isSaler = (int)user["saler"];
                account.Nickname = user["nickname"].ToString();
                account.Charm = (int)user["charm"];
                account.Id = (int)user["id"];
                // Sex and manager are read as int and then narrowed to byte.
                account.Sex = (byte)(int)user["sex"];
                account.Score = (int)user["score"];
                account.CharmRank = (int)user["charmRank"];
                account.ScoreRank = (int)user["scoreRank"];
                account.CostRank = (int)user["costRank"];
                account.Cost = (int)user["cost"];
                account.playscore = (int)user["playScore"];
                account.totalGames = (int)user["totalGames"];
                account.victoryGames = (int)user["victoryGames"];
                account.Diamonds = (int)user["diamond"];
                account.mvp = (int)user["mvp"];
                account.GameTime = (int)user["gameTime"];
                account.merlinVictory = (int)user["merlinVictory"];
                account.percivalVictory = (int)user["percivalVictory"];
                account.mordredVictory = (int)user["mordredVictory"];
                account.morganaVictory = (int)user["morganaVictory"];
                account.oberonVictory = (int)user["oberonVictory"];
                account.assassinVictory = (int)user["assassinVictory"];
                account.loyalVictory = (int)user["loyalVictory"];
                account.henchmenVictory = (int)user["henchmenVictory"];
                account.title = user["title"].ToString();
                account.manager = (byte)(int)user["manager"];
                account.Head = user["headImgUrl"].ToString();
                // The avatar fields are written into the account's existing Avatar object rather
                // than a new one.
                JsonData avatar = user["avatarVO"];
				account.Avatar.FileName = avatar ["fileName"].ToString ();
				account.Avatar.ItemId = (int)avatar ["id"];
				account.Avatar.TargetVersionNum = (int)avatar ["version"];
                // The notification has no body. Listeners read the updated values from the
                // account.
                SendNotification(AvalonConstants.LOAD_MY_INFO);
            }
            catch(Exception e)
            {
                Debug.Log("LoadUserInfoCommand.cs: " + e.Message);
            }
        }
    }
}
