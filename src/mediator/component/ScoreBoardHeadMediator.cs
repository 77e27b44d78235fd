/*
 * Fills one player head on the score board with a one-based seat number, the cached small avatar
 * and a vote sprite chosen by Vote. Callers set PlayerItem, and Vote where it matters, then call
 * show.
 */
using System;
using com.avalon.constant;
using com.avalon.entity;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class ScoreBoardHeadMediator:AvalonAppMediator
    {
        public SmallAvatarMediator SmallAvatarMediator;
        public Text TxtIndex;
        public Image ImgVote;
        public PlayerItem PlayerItem { set; get; }
        public bool Vote { set; get; }
        
        public void show()
        {
            TxtIndex.text= (PlayerItem.Index+1).ToString();
            SmallAvatarMediator.loadHeadImageWithCache(true, Player);
            // Vote defaults to false, so a head whose caller never sets it gets the second sprite.
            // Whether ImgVote is visible is left to the caller.
            if (Vote)
            {
                ImgVote.sprite=Resources.Load<Sprite>("Images/游戏房间/同意");
            }
            else
            {
                ImgVote.sprite=Resources.Load<Sprite>("Images/游戏房间/反对");
            }
        }

        public Player Player
        {
            // Builds a fresh Player on each read, carrying only the id and head taken from
            // PlayerItem.
            get { return new Player() {Id = PlayerItem.Player,Head = PlayerItem.Head}; }
        }



    }
}
