/*
 * Renders one friend row from a FriendshipVO. show loads the cached head image, prints the
 * nickname and score, and wires the remove button to removeFriend. Item must be set before show.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.mediator.dialog;
using com.avalon.proxy;
using com.avalon.utils;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class FriendItem : AvalonAppMediator
    {
        public SmallAvatarMediator Head;
        public Text Nickname;
        public Text roomName;
        public Text Level;
        public Button ButtonRemove;
        public Button ButtonFollow;
        public FriendshipVO Item { get; set; }
        public override void OnRegister()
        {

        }

        public void show()
        {
            Head.loadHeadImageWithCache(true, Item.Player);
            Nickname.text = Item.Player.Nickname;
            Level.text = "积分:" + Item.Player.score;
            ButtonRemove.onClick.AddListener(() =>
            {
                removeFriend();
            }
                );

            ButtonFollow.onClick.AddListener(() =>
            {

            }
                );
        }

        /// <summary>
        /// Deletes by the friendship record's Id, not Item.Player's, through the AvalonProxy looked
        /// up by its type name.
        /// </summary>
        public void removeFriend()
        {
            (FacadeInstance.RetrieveProxy(typeof (AvalonProxy).ToString()) as AvalonProxy).deleteFriend(Item.Id);
        }
    }
}
