/*
 * Renders one finished game in the history list. show formats the start time and builds a two-line
 * role lineup, with good roles on the first line and evil roles on the second. It then finds the
 * signed-in account's own role to pick a role icon. Finally it combines the game result with that
 * role to choose a win or loss badge and a result caption. The detail button opens a score board
 * dialog for the game.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.mediator.dialog;
using com.avalon.platform.utils;
using com.avalon.utils;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class GameResultListItem : AvalonAppMediator
    {
        public Text des;
        public Text RoleDes;
        public Text date;
        public Image RoleImg;
        public Image ResImg;
        public Button BtnDetail;

        public override void OnRegister()
        {
            // The lambda reads Item only when clicked, so Item may be assigned after registration
            // as long as it is set before the button is pressed.
            BtnDetail.onClick.AddListener(() =>
            {

                var scoreBoardDialog = DialogManager.popupDialog("Prefabs/lobby/history/ScoreBoardDialog").GetComponent<ScoreBoardDialog>();
                scoreBoardDialog.GameId = Item.GameId;
                scoreBoardDialog.show();


            });
        }

        public GameResultVO Item { get; set; }
        public void show()
        {
           
          
            
            // startTime goes through DateUtils.GetDateTime and prints as year/month/day with
            // 24-hour time.
            date.text = DateUtils.GetDateTime(Item.startTime).ToString("yyyy/MM/dd HH:mm:ss");
            
            // The account is fetched for this app id so that its Id can be matched against each
            // PlayerItem.Player below.
            var account = App.getAccount(getAppId());
            var roles = "";
            int loyalCount = 0;

            // First pass: each Merlin or Percival adds its name once per player, while loyal
            // players are only counted so they collapse into one counted entry.
            foreach (PlayerItem playerItem in Item.Items)
            {
                switch (playerItem.Role)
                {
                    case (int) Role.MERLIN:
                        {
                            roles += "梅林 ";
                            break;
                        }
                    case (int)Role.PERCIVAL:
                        {
                            roles += "派西维尔 ";
                            break;
                        }
                    case (int)Role.LOYAL:
                        {
                            loyalCount++;
                            break;
                        }
                }

            }
            // The loyal count is appended even when it is zero. For example, one Merlin, one
            // Percival and three loyal players give the Merlin name, the Percival name and then
            // the loyal label with x3, followed by a newline.
            roles += "忠臣x" + loyalCount;
            roles += "\n";
            // The second pass lists the evil roles on the second line, one name per player in list
            // order, so two henchmen appear twice.
            foreach (PlayerItem playerItem in Item.Items)
            {
                switch (playerItem.Role)
                {
                    case (int)Role.MORDRED:
                        {
                            roles += "莫德雷德 ";
                            break;
                        }
                    case (int)Role.MORGANA:
                        {
                            roles += "莫甘娜 ";
                            break;
                        }
                    case (int)Role.HENCHMEN:
                        {
                            roles += "爪牙 ";
                            break;
                        }
                    case (int)Role.ASSASSIN:
                        {
                            roles += "刺客 ";
                            break;
                        }
                    case (int)Role.OBERON:
                        {
                            roles += "奥伯伦 ";
                            break;
                        }
                }
            }
            RoleDes.text = roles;
            // myRole stays NONE if the account is not among the players; then no case below
            // matches, and RoleImg and ResImg keep whatever sprites they already had.
            var myRole = Role.NONE;

            foreach (PlayerItem playerItem in Item.Items)
            {
                // If the account appeared more than once, the last match would win.
                if (playerItem.Player == account.Id)
                {
                    myRole = (Role) playerItem.Role;
                }
            }
            switch (myRole)
            {
                case Role.MERLIN:
                    {
                        RoleImg.sprite = Resources.Load<Sprite>("Images/角色状态/梅林");
                        break;
                    }
                case Role.PERCIVAL:
                    {
                        RoleImg.sprite = Resources.Load<Sprite>("Images/角色状态/派西维尔");
                        break;
                    }
                case Role.LOYAL:
                    {
                        RoleImg.sprite = Resources.Load<Sprite>("Images/角色状态/忠臣");
                        break;
                    }
                case Role.MORDRED:
                    {
                        RoleImg.sprite = Resources.Load<Sprite>("Images/角色状态/莫德雷德");
                        break;
                    }
                case Role.MORGANA:
                    {
                        RoleImg.sprite = Resources.Load<Sprite>("Images/角色状态/莫甘娜");
                        break;
                    }
                case Role.HENCHMEN:
                    {
                        RoleImg.sprite = Resources.Load<Sprite>("Images/角色状态/爪牙");
                        break;
                    }
                case Role.OBERON:
                    {
                        RoleImg.sprite = Resources.Load<Sprite>("Images/角色状态/奥伯伦");
                        break;
                    }
                case Role.ASSASSIN:
                    {
                        RoleImg.sprite = Resources.Load<Sprite>("Images/角色状态/刺客");
                        break;
                    }

            }

            // SetNativeSize resizes the image to the loaded sprite's pixel size, and the fixed 0.3
            // scale then shrinks it in x and y (z becomes 0).
            RoleImg.SetNativeSize();
            RoleImg.transform.localScale = new Vector3(0.3f,0.3f);
            // Red and assassination results count as wins for Mordred, Morgana, Oberon, Assassin
            // and Henchmen and as losses for Merlin, Percival and Loyal; Blue is the reverse. Any
            // other result value leaves des and ResImg unchanged.
            switch (Item.GameResult)
            {
                case (int)GameResult.RED:
                    {
                        switch (myRole)
                        {
                            case Role.MERLIN:
                            case Role.PERCIVAL:
                            case Role.LOYAL:
                                {
                                    ResImg.sprite = Resources.Load<Sprite>("Images/个人中心/负");
                                    break;
                                }
                            case Role.MORDRED:
                            case Role.MORGANA:
                            case Role.OBERON:
                            case Role.ASSASSIN:
                            case Role.HENCHMEN:
                                {
                                    ResImg.sprite = Resources.Load<Sprite>("Images/个人中心/胜");
                                    break;
                                }
                        }
                        des.text = "红方胜";
                        break;
                    }
                case (int)GameResult.BLUE:
                    {
                        switch (myRole)
                        {
                            case Role.MERLIN:
                            case Role.PERCIVAL:
                            case Role.LOYAL:
                                {
                                    ResImg.sprite = Resources.Load<Sprite>("Images/个人中心/胜");
                                    break;
                                }
                            case Role.MORDRED:
                            case Role.MORGANA:
                            case Role.OBERON:
                            case Role.ASSASSIN:
                            case Role.HENCHMEN:
                                {
                                    ResImg.sprite = Resources.Load<Sprite>("Images/个人中心/负");
                                    break;
                                }
                        }
                        des.text = "蓝方胜";
                        break;
                    }
                // Assassination is a separate result value but scores like Red, with its own
                // caption naming Merlin's assassination.
                case (int)GameResult.ASSASSINATE:
                    {
                        switch (myRole)
                        {
                            case Role.MERLIN:
                            case Role.PERCIVAL:
                            case Role.LOYAL:
                                {
                                    ResImg.sprite = Resources.Load<Sprite>("Images/个人中心/负");
                                    break;
                                }
                            case Role.MORDRED:
                            case Role.MORGANA:
                            case Role.OBERON:
                            case Role.ASSASSIN:
                            case Role.HENCHMEN:
                                {
                                    ResImg.sprite = Resources.Load<Sprite>("Images/个人中心/胜");
                                    break;
                                }
                        }
                        des.text = "梅林被刺杀，红方胜";
                        break;
                    }

            }
        }

    }
}
