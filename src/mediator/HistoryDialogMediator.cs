/*
 * Mediator that adds nothing to the base mediator: its registration does nothing and it subscribes
 * to no notifications.
 */
using System.Collections.Generic;
using com.game.pureMVC;
using UnityEngine;
using UnityEngine.UI;
using com.avalon.mediator.component;
using PureMVC.Interfaces;
using com.avalon.utils;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.platform.utils;
using com.avalon.proxy;
using PureMVC.Patterns;

namespace com.avalon.mediator
{
    public class HistoryDialogMediator:AvalonAppMediator
    {
        public override void OnRegister()
        {
        }
        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers)
        {
        }
    }
}
