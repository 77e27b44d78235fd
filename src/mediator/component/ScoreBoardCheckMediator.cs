/*
 * Shows a pair of indexes, CheckIndex and TargetIndex, as plain numbers when show is called. Set
 * both fields first, because show does not watch them for later changes.
 */
using UnityEngine;
using UnityEngine.UI;
using com.game.pureMVC;
using com.avalon.utils;
using com.avalon.constant;
using com.avalon.entity;
using PureMVC.Interfaces;

namespace com.avalon.mediator.component
{
    public class ScoreBoardCheckMediator : AvalonAppMediator
    {
        public int CheckIndex;
        public int TargetIndex;

        public Text TxtCheck;
        public Text TxtTarget;

        public void show()
        {
            TxtCheck.text = CheckIndex.ToString();
            TxtTarget.text = TargetIndex.ToString();
        }
    }
}
