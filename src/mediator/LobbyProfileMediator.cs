/*
 * Shows the lobby home panel, where eight toggles each replace container's content with one dialog
 * prefab. Every toggle acts only when it turns on, and all of them go through createPrefab, which
 * clears container, instantiates the prefab and fits it. The notice panel is selected at the end
 * of registration as the starting content, and no notifications are handled.
 */
using System.Collections.Generic;
using com.avalon.utils;
using com.game.pureMVC;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator
{
    public class LobbyProfileMediator : AvalonAppMediator
    {
        public Toggle task;
        public Toggle notice;
        public Toggle friend;
        public Toggle history;
        public Toggle rank;
        public Toggle guide;
        public Toggle sign;
        public Toggle mail;
        public GameObject container;

        public override void OnRegister()
        {
            task.onValueChanged.AddListener(delegate(bool val)
            {
                if (val)
                {
                    createPrefab("Prefabs/lobby/task/taskDialog");
                }
            });
            notice.onValueChanged.AddListener(delegate(bool val)
            {
                if (val)
                {
                    createPrefab("Prefabs/lobby/notice/noticeDialog");
                }
            });
            friend.onValueChanged.AddListener(delegate(bool val)
            {
                if (val)
                {
                    createPrefab("Prefabs/lobby/friend/friendDialog");
                }
            });
            history.onValueChanged.AddListener(delegate(bool val)
            {
                if (val)
                {
                    createPrefab("Prefabs/lobby/history/historyDialog");
                }
            });
            rank.onValueChanged.AddListener(delegate(bool val)
            {
                if (val)
                {
                    createPrefab("Prefabs/lobby/rank/rankDialog");
                }
            });

            guide.onValueChanged.AddListener(delegate(bool val)
            {
                if (val)
                {
                    createPrefab("Prefabs/lobby/guide/guideDialog");
                }
            });
            sign.onValueChanged.AddListener(delegate(bool val)
            {
                if (val)
                {
                    createPrefab("Prefabs/lobby/sign/signDialog");
                }
            });
            mail.onValueChanged.AddListener(delegate(bool val)
            {
                if (val)
                {
                    createPrefab("Prefabs/lobby/mail/mailDialog");
                }
            });
            // This runs after the listeners are added, so the notice handler builds its panel.
            // Toggle raises onValueChanged only when the value changes, so if notice already
            // starts on, nothing is built here.
            notice.isOn = true;
        }

        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
        }

        /// <summary>
        /// The prefab is loaded by Resources path, so each path must name a prefab under a
        /// Resources folder. A path that loads nothing makes the Instantiate call fail.
        /// </summary>
        private void createPrefab(string prefabPath)
        {
            CommonMediatorMethods.DeleteAllChildren(container);
            GameObject go = MonoBehaviour.Instantiate(Resources.Load(prefabPath)) as GameObject;
            go.transform.SetParent(container.transform);
            // Unit local scale undoes the scale change SetParent made to keep the panel's world
            // scale.
            go.transform.localScale = Vector2.one;
            var rectTransform = go.GetComponent<RectTransform>();
            // Zero offsets make the rect match its anchor rectangle exactly.
            rectTransform.offsetMin = new Vector2(0, 0);
            rectTransform.offsetMax = new Vector2(0, 0);
            // Sets localPosition to (0,0) after the offsets: where the zero offsets put a centred
            // panel, at depth 0.
            rectTransform.localPosition = Vector2.zero;
        }
    }
}
