/*
 * Renders one chat message row, choosing the sender label, seat text and head image by the
 * sender's PlayerType before setting the message text.
 */
using com.avalon.constant;
using com.avalon.entity;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class MessageItemExt : AvalonAppMediator
    {
        private int maxWidth = 580;
        public Text message;
        public Text nickname;
        public Text TxtIndex;


        public SmallAvatarMediator SmallAvatarMediator;

        public GameObject head;

     

        public override void OnRegister()
        {
        }

        public void show(MessageItem messageItem)
        {
            switch (messageItem.Player.Type)
            {
                case (int)PlayerType.Normal:
                    // Index is zero-based, so seat 0 prints as 1; a negative index marks a
                    // spectator, who gets the spectator label instead of a number.
                    if (messageItem.Player.Index > -1)
                    {
                        nickname.text = messageItem.Player.Nickname;
                        TxtIndex.text = (messageItem.Player.Index + 1).ToString();
                    }
                    else
                    {
                        nickname.text = messageItem.Player.Nickname;
                        TxtIndex.text = "观众";
                    }
                    SmallAvatarMediator.loadHeadImageWithCache(true, messageItem.Player);

                    break;
                // Bot and System senders hide the head object and show fixed system labels; no
                // head image is loaded for them.
                case (int) PlayerType.Bot:
                    nickname.text = "机器人小i";
                    TxtIndex.text = "系统";
                    head.gameObject.SetActive(false);
                    break;
                case (int) PlayerType.System:
                    head.gameObject.SetActive(false);
                    nickname.text = "法官";
                    TxtIndex.text = "系统";
                    break;
                   

            }
            // The message text is set for every sender type, including types that no case handles.
            message.text = messageItem.Msg;

        }

    }
}
