/*
 * Drives a radial Image fill that shrinks from full toward empty as a countdown runs.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.mediator;
using com.game.pureMVC;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.gameRoomScene
{
    public class CircleCountdownMediator : AvalonAppMediator
    {
        public Image  circle;
        private float totalTime;

        private float elapsedTime;

        public override void OnRegister()
        {

        }


        protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers) {

        }


        public void reset(float current,float total)
        {
            if (current == total)
            {
                circle.fillAmount = 1;
            }
            totalTime = total;
            // Example: total 30 and current 20 give elapsed 10, so the next Update sets the fill
            // near 1 - 10/30 ≈ 0.67. Only when current equals total is the fill set straight to 1.
            elapsedTime = total - current;
        }

        public void Update() {
            // Unity clamps fillAmount to 0..1, so once elapsed passes total the fill reaches 0 and
            // updates stop until reset refills it.
            if (circle.fillAmount > 0)
            {
                elapsedTime += Time.deltaTime;
                circle.fillAmount = 1- elapsedTime / totalTime;

            }
        }

	}
}
