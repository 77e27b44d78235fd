/*
 * Reads whether the signed-in player and another player are a CP pair and are friends. It forwards
 * the answer as ON_LOAD_LIVING_SOCIAL.
 */
using System;
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using LitJson;
using PureMVC.Interfaces;
using UnityEngine;

namespace com.avalon.commander
{
    public class LoadPlayerLivingSocialCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket jp = notification.Body as JsonPacket;
                int code = jp.GetInt(Constants.CODE);
                GameEvent gameEvent = new GameEvent(code);
                // The flags are attached only on success. A failing code sends an event that
                // carries no data.
                if (code == 0)
                {
                    bool areCP = jp.GetBool("areCP");
                    bool areFriend = jp.GetBool("areFriend");
                    gameEvent.putData<bool>("areCP", areCP);
                    gameEvent.putData<bool>("areFriend", areFriend);
                }
                // Sent for every code, so listeners must check the event's code before reading the
                // flags.
                SendNotification(AvalonConstants.ON_LOAD_LIVING_SOCIAL, gameEvent);
            }
            catch (Exception e)
            {
                Debug.Log("LoadPlayerLivingSocialCommand.cs: " + e.Message);
            }
        }
    }
}
