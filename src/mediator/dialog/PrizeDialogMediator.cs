/*
 * Shows a reward message and closes on either the close button or the background. type and value
 * are public fields with read-only properties over them, and show must run after they are set.
 */
using com.avalon.gameRoomScene;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;

namespace com.avalon.mediator.dialog
{
    public class PrizeDialogMediator : AvalonAppMediator
    {
        #region UI
        public Button BtnBg;
        public Button BtnClose;
        public int type;

        public int value;

        public Text message;

        #endregion
        public override void OnRegister()
        {
            BtnClose.onClick.AddListener(close);
            BtnBg.onClick.AddListener(close);
        }

        public void show()
        {
            // Type 0 formats a coin reward and type 1 a diamond reward for seven straight days of
            // check-ins; for example, type 1 with value 20 shows +20 diamonds, and any other type
            // leaves the message unchanged.
            switch (type)
            {
                case 0:
                    message.text = string.Format("金币+{0}", value);
                    break;
                case 1:
                    message.text = string.Format("连续7天签到，钻石+{0}", value);
                    break;
            }
        }
        #region Property
        public int Type
        {
            get { return type; }
        }

        public int Value
        {
            get { return value; }
        }
        #endregion
        private void close()
        {
            DialogManager.removeDialog(gameObject);
        }
    }
}
