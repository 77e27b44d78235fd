/*
 * Spins the freeze dialog's image and closes that dialog when the app comes back from a pause.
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
	public class ImgFreezeExt : AvalonAppMediator
	{

		public Image  img;

		private RectTransform rectComponent;

		/// <summary>
		/// Degrees per second about the z axis; the sign only sets the direction of turn.
		/// </summary>
		private float rotateSpeed = -200;

		public override void OnRegister()
		{
			rectComponent = img.GetComponent<RectTransform>();
		}

		private void OnApplicationPause(bool pauseStatus){
			// Unity calls this with false on resume, so the freeze dialog is removed then.
			if(!pauseStatus){
				DialogManager.hideFreezeDialog();
			}
		}


		protected override void registerNotificationHandler(Dictionary<string, BaseMediator.handler> handlers) {

		}

		public void Update() {
			// rectComponent is set in OnRegister; frames before that do nothing.
			if (rectComponent != null)
			{
				rectComponent.Rotate(0, 0, rotateSpeed * Time.deltaTime);
			}
		}

	}
}
