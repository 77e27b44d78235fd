/*
 * Shows the room's role lineup text and animates gifts between seats. On registration it builds
 * six lineup strings and fills the text from the room state. The state is read again on game start
 * and when the application resumes, while game-prepared sets the text directly and the end of the
 * MVP vote clears it. Gifts of one type fly an animation from the sender's seat, or from the
 * viewer position, to the recipient's seat.
 */
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.utils;
using com.game.pureMVC;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

namespace com.avalon.mediator
{
   public class SeatsMediator : AvalonAppMediator
    {
        public Text TxtRoleConfig;
        /// <summary>
        /// Lineup strings indexed by present player count minus five; the entries hold, in order,
        /// 5, 6, 7, 8, 9 and 10 roles.
        /// </summary>
        private List<string> roleConfigStr;
        
        public GameObject EntireRoomAnim;
        public List<SeatMediator> SeatMediators;
        
        public GameObject viewer;
        public override void OnRegister()
        {
            // Built here rather than at declaration, so the list exists before updateView below
            // reads it.
            roleConfigStr = new List<string>();
            roleConfigStr.Add("莫甘娜;刺客;梅林;派西维尔;忠臣x1");
            roleConfigStr.Add("莫甘娜;刺客;梅林;派西维尔;忠臣x2");
            roleConfigStr.Add("莫甘娜;刺客;奥伯伦;梅林;派西维尔;忠臣x2");
            roleConfigStr.Add("莫甘娜;刺客;爪牙;梅林;派西维尔;忠臣x3");
            roleConfigStr.Add("莫甘娜;刺客;莫德雷德;梅林;派西维尔;忠臣x4");
            roleConfigStr.Add("莫甘娜;刺客;莫德雷德;奥伯伦;梅林;派西维尔;忠臣x4");
            
            updateView();
               
        }
        
        /// <summary>
        /// Unity calls this with false when the app returns to the foreground, so the text picks up
        /// any state change made while paused.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            if(!pauseStatus)
                updateView();
        }
        
        private void updateView()
        {
            var room = App.getRoom(getAppId());
            // Only the listed state ids show the lineup; every other state clears the text.
            switch (room.GetState().Id())
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 6:
                case 7:
                case 8:
                    // A room with 7 present players reads roleConfigStr[2]; counts below 5 or
                    // above 10 fall outside the list.
                    TxtRoleConfig.text = roleConfigStr[room.getPresents().Count-5];
                    break;
                default:
                    TxtRoleConfig.text = "";
                    break;
            }
        }
        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.GAME_PREPARED] = onGamePrepared;
            handlers[AvalonConstants.STOP_MVP_VOTE] = onStopMvpVote;
            handlers[AvalonConstants.ON_GAME_START] = onGameStart;
            handlers[AvalonConstants.ON_GIVE_GIFT] = onGiveGift;
        }

        private void onStopMvpVote(INotification notification)
        {
            TxtRoleConfig.text = "";
        }

        private void onGiveGift(INotification notification)
        {
            var gameEvent = (GameEvent)notification.Body;
            var gift= gameEvent.getData<GiftVO>("gift");
            var player1= gameEvent.getData<Player>("player1");
            var player2= gameEvent.getData<Player>("player2");
            // Only gifts of type 2 are animated; other types do nothing here.
            if (gift.Type==2)
            {
                SeatMediator seat1 = null;
                SeatMediator seat2 = null;
                // The loop does not stop at a match, so if two seats share an index the later one
                // is used.
                foreach (var seatMediator in SeatMediators)
                {
                    if (seatMediator.Index == player1.Index)
                    {
                        seat1 = seatMediator;
                    }
                    if (seatMediator.Index == player2.Index)
                    {
                        seat2 = seatMediator;
                    }
                }

                var endPos=Vector2.zero;
                var startPos=Vector2.zero;
                // A sender without a seat here sends from the viewer position instead.
                if (seat2 != null)
                {
                    startPos = seat2.transform.position;
                }
                else
                {
                    startPos=viewer.transform.position;   
                }
                // Without a recipient seat there is no end point, so nothing is animated.
                if (seat1 != null)
                {
                   endPos = seat1.transform.position;
                }
                else
                {
                    return;
                }
                endPos = new Vector2(endPos.x,endPos.y);
                startPos = new Vector2(startPos.x, startPos.y);

                CommonMediatorMethods.ShowAnimation(gift,EntireRoomAnim,startPos,endPos,seat1);
            }
        }

        private void onGamePrepared(INotification notification)
        {
            var room = App.getRoom(getAppId());
            // Same count-minus-five lookup as updateView, but without checking the room state
            // first.
            TxtRoleConfig.text = roleConfigStr[room.getPresents().Count-5];
        }

        private void onGameStart(INotification notification)
        {
            updateView();
        }
    }
}
