/*
 * Shows one TransformVO in three Text fields and refreshes them each time setVO is called.
 */
using UnityEngine;
using com.avalon.mediator;
using com.avalon.entity;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using com.avalon.constant;
using com.avalon.platform.utils;

namespace com.werewolf.werewolfext.gameLobbyScene.Charging
{
    public class ChansformItemExt : AvalonAppMediator
    {

        public new Text nickname;
        public Text diamond;
        public Text createTime;

        private TransformVO _TransformVo;


        /// <summary>
        /// Reads _TransformVo directly, so it needs setVO to have run first.
        /// </summary>
        public void show()
        {
            // Puts the player id in parentheses before the nickname, so id 1024 and nickname X
            // give "(1024)X".
            nickname.text = string.Format("({0}){1}", _TransformVo.playerId, _TransformVo.nickname);
            diamond.text = _TransformVo.diamond.ToString();

            // time is read as Unix milliseconds and shown in local time as year/month/day with a
            // 24-hour clock.
            createTime.text = DateUtils.GetDateTime(_TransformVo.time).ToString("yyyy/MM/dd HH:mm:ss");
        }

        public void setVO(TransformVO vo)
        {
            _TransformVo = vo;
            show();
        }
    }
}
