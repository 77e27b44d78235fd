/*
 * Plays the Animator state named "kill" whenever run is called; the Animator must be assigned.
 */
using com.avalon.constant;
using com.avalon.gameRoomScene;
using com.avalon.utils;
using UnityEngine;

namespace com.avalon.mediator.component
{
    //死亡动画
    public class DeadAni : AvalonAppMediator
    {
        public Animator Animator;
        public void run()
        {
            Animator.Play("kill");
        }
    }
}
