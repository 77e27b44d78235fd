/*
 * Holds one scrolling chat-message item: show() picks its background sprite and speed from type,
 * fills in the text and the sender's avatar, then places it off the right edge at a random height,
 * and Update moves it left every frame until it is far past the left edge and destroys itself.
 * Type, Message and Player must be set before show(), which reads them. A type other than 1, 2 or
 * 3 leaves the sprite null and speed at whatever it already held, 0 on a fresh item.
 */
using com.avalon.entity;
using com.avalon.mediator.component;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.gameRoomScene.BottomRight
{
    /// <summary>
    /// 弹幕的Prefab属性类
    /// </summary>
    public class DanmuItemExt : com.avalon.mediator.AvalonAppMediator
    {
        /// <summary>
        /// 发送弹幕玩家的文字区域
        /// </summary>
        public Text TxtCyclingDisplay;

        /// <summary>
        /// 发送弹幕的玩家的头像区域
        /// </summary>
        public SmallAvatarMediator avatarMediator;

        /// <summary>
        /// 背景
        /// </summary>
        public Image bg;

        /// <summary>
        /// 运动速度
        /// </summary>
        private float speed;

        public Player Player { get; set; }

        public int type { get; set; }
        public string Message { get; set; }

        public override void OnRegister()
        {
        }

        public void show()
        {
            Sprite bgSprite = null;
            switch (type)
            {
                case 1:
                    bgSprite = Resources.Load<Sprite>("Images/游戏房间/danmu_bg1");
                    speed = 0.4f;
                    break;
                case 2:
                    bgSprite = Resources.Load<Sprite>("Images/游戏房间/danmu_bg2");
                    speed = 1.2f;
                    break;
                case 3:
                    bgSprite = Resources.Load<Sprite>("Images/游戏房间/danmu_bg3");
                    speed = 2f;
                    break;
            }
            this.bg.sprite = bgSprite;
            this.TxtCyclingDisplay.text = Message;
            this.avatarMediator.loadHeadImageWithCache(true, Player);

            // Reseeds Unity's shared random generator from the millisecond part of the clock (0 to
            // 999), so this affects every later UnityEngine.Random call.
            UnityEngine.Random.InitState(System.DateTime.Now.Millisecond);
            // The integer overload excludes its upper bound: with a 1080-pixel-high screen, y
            // falls in 300 to 779.
            float y = UnityEngine.Random.Range(300, Screen.height - 300);
            // Starting 200 units past the screen width lets the item scroll in from the right.
            transform.localPosition = new Vector2(Screen.width + 200, y);
        }

        void Update()
        {
            // Distance per frame is deltaTime times speed in world units, so at 60 fps a type-2
            // item (speed 1.2) moves 0.02 units a frame regardless of frame rate.
            transform.Translate(Vector2.left * (Time.deltaTime * speed), Space.World);
            // On a 1920-wide screen the item is destroyed once its local x drops below -5760.
            if (transform.localPosition.x < -3 * Screen.width)
            {
                Object.Destroy(gameObject);
            }
        }
    }
}
