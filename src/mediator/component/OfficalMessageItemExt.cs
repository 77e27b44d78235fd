/*
 * Fills one personal-message row from the PersonalMessageVO passed to SetItem: the sender's
 * nickname, the formatted creation time, the message content and the sender's avatar.
 */
using UnityEngine;
using com.game.pureMVC;
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.proxy;
using PureMVC.Interfaces;
using com.avalon.utils;
using com.avalon.mediator.dialog;
using com.avalon.gameRoomScene;
using UnityEngine.UI;
using com.avalon.platform.utils;

namespace com.avalon.mediator.component
{
    public class OfficalMessageItemExt : AvalonAppMediator
    {
        public Text TxtMessage;
        public Text TxtNickname;
        public Text TxtDate;

        public SmallAvatarMediator SmallAvatarMediator;
        PersonalMessageVO _message;

        public void SetItem(PersonalMessageVO message)
        {
            _message = message;
            TxtNickname.text = _message.FromPlayerNickname;
            // A 24-hour clock, so 14:05 is shown as "14:05".
            TxtDate.text = DateUtils.GetDateTime(_message.CreateTime).ToString("yyyy/MM/dd HH:mm:ss");
            TxtMessage.text = _message.Content;
            // A bare Player holding only the sender's Id and Head is built here, because the
            // avatar loader takes a Player.
            Player player = new Player();
            player.Id = _message.FromPlayer;
            player.Head = _message.FromPlayerHead;
            SmallAvatarMediator.loadHeadImageWithCache(true, player);
        }

    }
}
