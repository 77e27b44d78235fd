/*
 * Shows one daily task row: a rich-text progress line such as 0/1 and, once the goal is reached
 * and the prize is not yet taken, a button that claims the prize through AvalonProxy. Data arrives
 * through SetData and is drawn only when updateView runs. Without data, the row falls back to the
 * template chosen by the type field, with progress 0. A prize notification whose id matches the
 * stored task marks the row as claimed and hides the button.
 */
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.proxy;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class TaskItemExt : AvalonAppMediator
    {
        public Text TextDes;
        public Button BtnGet;

        /// <summary>
        /// Each template takes the current count at {0}. The fixed number after the slash is the
        /// goal the switch below checks: 1 for tasks 1 to 4, 2 for tasks 5 and 7, and 3 for task 6.
        /// size and color are Unity rich-text tags.
        /// </summary>
        private string
            task1Des = "选择<size=50>{0}</size>/1次梅林身份,奖励<color=#e15e0f>10</color>个金币"; //每日任务的字符串 梅林身份

        private string task2Des = "选择<size=50>{0}</size>/1次莫甘娜身份,奖励<color=#e15e0f>10</color>个金币"; //莫甘娜
        private string task3Des = "选择<size=50>{0}</size>/1次刺客身份,奖励<color=#e15e0f>10</color>个金币"; //刺客
        private string task4Des = "获得<size=50>{0}</size>/1次mvp,奖励<color=#e15e0f>30</color>个金币"; //mvp

        private string task5Des = "赢得<size=50>{0}</size>/2局游戏,奖励<color=#e15e0f>20</color>个金币"; //赢得游戏

        private string task6Des = "发送<size=50>{0}</size>/3次弹幕,奖励<color=#e15e0f>10</color>个金币"; // 弹幕

        private string task7Des = "使用<size=50>{0}</size>/2次加麦,奖励<color=#e15e0f>20</color>个金币"; // 加麦

        /// <summary>
        /// Chooses the template only when no task data is set. Once data exists, the data's own
        /// Type is used instead.
        /// </summary>
        public int type;
        private DailyTaskVO _dailyTaskVo = null;

        public override void OnRegister()
        {
        }

        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
            handlers[AvalonConstants.ON_GET_DAILY_TASK_PRIZE] = OnGetDailyTaskPrize;
        }

        /// <summary>
        /// Events for other tasks are ignored. A match appends the claimed suffix to the current
        /// text and hides the button.
        /// </summary>
        private void OnGetDailyTaskPrize(INotification notification)
        {
            if (_dailyTaskVo == null)
            {
                return;
            }

            if ((notification.Body as GameEvent).getData<int>("id") == _dailyTaskVo.Id)
            {
                TextDes.text += "(已领取)";
                BtnGet.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Only stores the data; call updateView afterwards to redraw.
        /// </summary>
        public void SetData(DailyTaskVO dailyTaskVo)
        {
            _dailyTaskVo = dailyTaskVo;
        }

        public void updateView()
        {
            if (_dailyTaskVo == null)
            {
                // Types outside 1 to 7 leave the text unchanged.
                switch (type)
                {
                    case 1:
                        TextDes.text = string.Format(task1Des, 0);
                        break;
                    case 2:
                        TextDes.text = string.Format(task2Des, 0);
                        break;
                    case 3:
                        TextDes.text = string.Format(task3Des, 0);
                        break;
                    case 4:
                        TextDes.text = string.Format(task4Des, 0);
                        break;
                    case 5:
                        TextDes.text = string.Format(task5Des, 0);
                        break;
                    case 6:
                        TextDes.text = string.Format(task6Des, 0);
                        break;
                    case 7:
                        TextDes.text = string.Format(task7Des, 0);
                        break;
                }

                return;
            }

            // Every case follows one pattern: write the count, then compare it with the goal.
            // Below the goal only the text changes, and the button keeps its current state. At or
            // above the goal, an unclaimed task binds and shows the button, and the inner break
            // leaves the switch before the suffix line; a claimed task gets the suffix instead.
            switch (_dailyTaskVo.Type)
            {
                case 1:
                    TextDes.text = string.Format(task1Des, _dailyTaskVo.Conditions);
                    if (_dailyTaskVo.Conditions >= 1)
                    {
                        if (!_dailyTaskVo.Done)
                        {
                            BindBtnListener(_dailyTaskVo.Type);
                            break;
                        }

                        TextDes.text += "(已领取)";
                    }

                    break;
                case 2:
                    TextDes.text = string.Format(task2Des, _dailyTaskVo.Conditions);
                    if (_dailyTaskVo.Conditions >= 1)
                    {
                        if (!_dailyTaskVo.Done)
                        {
                            BindBtnListener(_dailyTaskVo.Type);
                            break;
                        }

                        TextDes.text += "(已领取)";
                    }

                    break;
                case 3:
                    TextDes.text = string.Format(task3Des, _dailyTaskVo.Conditions);
                    if (_dailyTaskVo.Conditions >= 1)
                    {
                        if (!_dailyTaskVo.Done)
                        {
                            BindBtnListener(_dailyTaskVo.Type);
                            break;
                        }

                        TextDes.text += "(已领取)";
                    }

                    break;
                case 4:
                    TextDes.text = string.Format(task4Des, _dailyTaskVo.Conditions);
                    if (_dailyTaskVo.Conditions >= 1)
                    {
                        if (!_dailyTaskVo.Done)
                        {
                            BindBtnListener(_dailyTaskVo.Type);
                            break;
                        }

                        TextDes.text += "(已领取)";
                    }

                    break;
                case 5:
                    TextDes.text = string.Format(task5Des, _dailyTaskVo.Conditions);
                    // Task 5 needs two: Conditions 1 shows 1/2 with no change to the button, while
                    // Conditions 2 with Done false binds the button.
                    if (_dailyTaskVo.Conditions >= 2)
                    {
                        if (!_dailyTaskVo.Done)
                        {
                            BindBtnListener(_dailyTaskVo.Type);
                            break;
                        }

                        TextDes.text += "(已领取)";
                    }

                    break;
                case 6:
                    TextDes.text = string.Format(task6Des, _dailyTaskVo.Conditions);
                    // Task 6 needs three: Conditions 3 with Done true shows 3/3 plus the claimed
                    // suffix.
                    if (_dailyTaskVo.Conditions >= 3)
                    {
                        if (!_dailyTaskVo.Done)
                        {
                            BindBtnListener(_dailyTaskVo.Type);
                            break;
                        }

                        TextDes.text += "(已领取)";
                    }
                    
                    break;
                case 7:
                    TextDes.text = string.Format(task7Des, _dailyTaskVo.Conditions);
                    if (_dailyTaskVo.Conditions >= 2)
                    {
                        if (!_dailyTaskVo.Done)
                        {
                            BindBtnListener(_dailyTaskVo.Type);
                            break;
                        }

                        TextDes.text += "(已领取)";
                    }
                    break;
            }
        }

        /// <summary>
        /// Old listeners are removed first, so calling updateView repeatedly still leaves one claim
        /// request per click. The request sends the task type, not its id, while the prize
        /// notification is matched by id.
        /// </summary>
        private void BindBtnListener(int type)
        {
            BtnGet.onClick.RemoveAllListeners();
            BtnGet.onClick.AddListener(() =>
            {
                var avalonProxy = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
                avalonProxy.GetDailyTaskPrize(type);
            });
            BtnGet.gameObject.SetActive(true);
        }
    }
}
