/*
 * Mediator whose registration does nothing; its single private method only forwards to the
 * platform utility's CallJingFeiSha.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.platform.utils;
using PureMVC.Interfaces;
using UnityEngine.UI;
using com.avalon.messageHandler;
using com.game.pureMVC;

namespace com.avalon.mediator
{
    public class NoticMediator : AvalonAppMediator
    {
        public override void OnRegister()
        {
        }

        private void OnClickJingFeiShaButton()
        {
            PlatFormCallUtils.getInstance().CallJingFeiSha();
        }
    }
}
