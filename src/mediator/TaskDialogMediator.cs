/*
 * Fills the daily-task dialog: registration asks the proxy for the tasks, and the reply
 * notification places each task into the preset TaskItemExts slot matching its Type, then numbers
 * every slot 1 to n and refreshes it.
 */
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.mediator.component;
using com.avalon.proxy;
using com.game.pureMVC;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace com.avalon.mediator
{
    public class TaskDialogMediator : AvalonAppMediator
    {
        public List<TaskItemExt> TaskItemExts;
        public override void OnRegister()
        {
            AvalonProxy proxy = FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
            proxy.LoadDailyTask();
        }

        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.ON_LOAD_DAILY_TASK] = OnLoadDailyTask;
        }

        private void OnLoadDailyTask(INotification notification)
        {
            List<DailyTaskVO> list = ((GameEvent) notification.Body).getData<List<DailyTaskVO>>("list");
            foreach (var dailyTaskVO in list)
            {
                // Type is a 1-based slot index: Type 1 goes to slot 0, and a Type outside 1 to the
                // slot count throws ArgumentOutOfRangeException.
                this.TaskItemExts[dailyTaskVO.Type - 1].SetData(dailyTaskVO);
            }

            // Numbering by position matches the Type-minus-one mapping above, so the third slot
            // gets 3; slots with no task in the list are refreshed too.
            int type = 1;
            foreach (var taskItemExt in this.TaskItemExts)
            {
                taskItemExt.type = type;
                taskItemExt.updateView();
                type++;
            }
        }
    }
}
