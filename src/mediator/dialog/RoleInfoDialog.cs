/*
 * Shows role descriptions in a horizontal snap scroller, opened on the page for the local
 * account's role, and closes when the background is clicked.
 */
using com.avalon.entity;
using UnityEngine.UI.Extensions;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{   
    
    public class RoleInfoDialog : AvalonAppMediator
    {
        #region UI
        public HorizontalScrollSnap HorizontalScrollSnap;
        public Button BtnBg;
        #endregion

        public override void OnRegister()
        {
            BtnBg.onClick.AddListener(() =>
            {
                gameRoomScene.DialogManager.removeDialog(gameObject);
            });
            // Maps roles to page indices 0 through 7 in the scroller's page order; for example,
            // MORGANA opens on page 5. A role not listed, such as NONE, keeps the StartingScreen
            // already set on the component.
            switch (App.getAccount(getAppId()).Role)
            {
                case constant.Role.MERLIN:
                    HorizontalScrollSnap.StartingScreen = 0;
                    break;
                case constant.Role.LOYAL:
                    HorizontalScrollSnap.StartingScreen = 1;
                    break;
                case constant.Role.PERCIVAL:
                    HorizontalScrollSnap.StartingScreen = 2;
                    break;
                case constant.Role.OBERON:
                    HorizontalScrollSnap.StartingScreen = 3;
                    break;
                case constant.Role.MORDRED:
                    HorizontalScrollSnap.StartingScreen = 4;
                    break;
                case constant.Role.MORGANA:
                    HorizontalScrollSnap.StartingScreen = 5;
                    break;
                case constant.Role.ASSASSIN:
                    HorizontalScrollSnap.StartingScreen = 6;
                    break;
                case constant.Role.HENCHMEN:
                    HorizontalScrollSnap.StartingScreen = 7;
                    break;
            }
        }
    }
}
