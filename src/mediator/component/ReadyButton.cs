/*
 * A two-state button visual: Select shows SelectImage and hides DeselectImage, and Deselect does
 * the reverse. Registration starts it deselected. It keeps no state of its own, so which image is
 * active is the only record of its current state.
 */
using UnityEngine;
using UnityEngine.UI;

using com.game.pureMVC;
using com.avalon.constant;

using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.mediator.dialog;

using PureMVC.Interfaces;
using com.avalon.utils;

using WebSocketSharp;
using com.avalon.proxy;

namespace com.avalon.mediator.component
{
    public class ReadyButton : AvalonAppMediator
    {
        public Image SelectImage;
        public Image DeselectImage;

        public override void OnRegister()
        {
            Deselect();
        }

        public void Select()
        {
            SelectImage.gameObject.SetActive(true);
            DeselectImage.gameObject.SetActive(false);
        }

        public void Deselect()
        {
            SelectImage.gameObject.SetActive(false);
            DeselectImage.gameObject.SetActive(true);
        }
       
    }
}
