/*
 * Loads a player's avatar through ImageLoader as a coroutine and puts the resulting texture into
 * rawImages. Each load records the player and the size flag in fields that the completion handler
 * reads later.
 */
using System;
using System.Collections.Generic;
using com.avalon.entity;
using com.avalon.utils;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class SmallAvatarMediator : AvalonAppMediator
    {
        private int size=264;
        private bool isSmall = true;
        private Player _player;
        public RawImage rawImages;


        public override void OnRegister()
        {
        }

        protected override void registerNotificationHandler(Dictionary<string, handler> handlers)
        {
        }
        /// <summary>
        /// A later call overwrites _player and isSmall before earlier loads finish; an earlier load
        /// finishing later is dropped, so the latest player's image stays.
        /// </summary>
        public void loadHeadImageWithCache(bool small,Player player)
        {
            this._player = player;
            isSmall = small;
            StartCoroutine(ImageLoader.LoadImage(isSmall, _player.Head, _player.PersistentHeadDataPath,
                texture => { if (_player == player) completeHandler(texture); }
                ));
        }
        
        /// <summary>
        /// Reads isSmall when the load completes, not when it was requested. For large images the
        /// texture is cast to Texture2D; if the cast fails, the exception is caught and logged and
        /// the old texture remains.
        /// </summary>
        private void completeHandler(Texture texture)
        {
            try
            {
                if (!isSmall)
                {
                    rawImages.texture = (Texture2D)texture;
                }
                else
                {
                    rawImages.texture = texture;
                }
            }
            catch (Exception)
            {
                Debug.Log("图片尺寸太小");
            }
         
        }

    }
}
