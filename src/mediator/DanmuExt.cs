/*
 * Turns broadcast-message notifications into scrolling chat items. Each notification's event
 * carries a type, a message and the sending player; for types 1, 2 and 3 a TrackPrefab copy is
 * created under content and given these values, and its DanmuItemExt.show() picks the look and
 * speed. Any other type is ignored.
 */
using System;
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene.BottomRight;
using com.avalon.mediator;
using com.game.pureMVC;
using PureMVC.Interfaces;

namespace com.avalon.mediator
{
    /// <summary>
    /// 弹幕的Mediator
    /// </summary>
    public class DanmuExt : AvalonAppMediator
    {
        /// <summary>
        /// 弹幕的单元
        /// </summary>
        public UnityEngine.GameObject TrackPrefab;

        /// <summary>
        /// 承载弹幕的盒子
        /// </summary>
        public UnityEngine.GameObject content;

        public override void OnRegister()
        {
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.ON_BROADCAST_MESSAGE] = onBroadcastMessage;
        }

        private void onBroadcastMessage(INotification notification)
        {
            GameEvent gameEvent = (GameEvent) (notification.Body);
            int type = gameEvent.getData<int>("Type");
            string message = gameEvent.getData<string>("message");
            Player player = gameEvent.getData<Player>("player");
            // All three cases do the same thing; the switch only filters types. Example: type 2
            // gives an item with the second background and speed 1.2.
            switch (type)
            {
                case 1://普通弹幕
                    this.AttachPrefab(player, message, type);
                    break;
                case 2://梅花弹幕
                    this.AttachPrefab(player, message, type);
                    break;
                case 3://极品弹幕
                    this.AttachPrefab(player, message, type);
                    break;
                default:
                    break;
            }
        }

        private void AttachPrefab(Player player, string message, int type)
        {
            UnityEngine.GameObject go = UnityEngine.Object.Instantiate(TrackPrefab);
            go.transform.SetParent(content.transform);
            // SetParent keeps world scale by default, so the scale is reset to 1 under content.
            go.transform.localScale = UnityEngine.Vector2.one;
            DanmuItemExt danmuItemExt = go.GetComponent<DanmuItemExt>();
            danmuItemExt.Message = message;
            danmuItemExt.Player = player;
            // The fields must be set before show(), which reads them to pick the sprite, speed,
            // text and avatar.
            danmuItemExt.type = type;
            danmuItemExt.show();
        }
    }
}
