/*
 * Applies a gift exchange that the server reports. It finds both players in the room and the gift
 * in the gift list, adjusts the local account's diamonds and charm, and posts a system message. It
 * then records the gift's asset bundle and sends the gift event and an account refresh. A failure
 * code only shows a fixed hint text.
 */
using System;
using com.avalon.constant;
using com.avalon.commander;
using com.avalon.utils;
using com.game.core;
using LitJson;
using com.avalon.entity;
using PureMVC.Interfaces;
using UnityEngine;

namespace com.werewolf.command.gameRoomScene.LeftCenter
{
    public class GiveGiftCommand : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            try
            {
                JsonPacket p = notification.Body as JsonPacket;
                int code = p.GetInt(Constants.CODE);
                if (code == Status.SUCCESS)
                {
                    // player1 is the receiver and player2 the giver, and the outgoing event reuses
                    // these same keys.
                    int giftId = p.GetInt("buffId");
                    int receiverId = p.GetInt("player1");
                    int giverId = p.GetInt("player2");
                    Room room = App.getRoom(m_AppId);
                    Account account = App.getAccount(m_AppId);

                    Player receiver = room.findPlayer(receiverId);
                    Player giver = room.findPlayer(giverId);


                    // Find returns null for an unknown gift id. The member reads below then throw
                    // and the catch logs the message, so nothing is sent.
                    GiftVO gift = GiftListCtrl.GetInstance().GetGiftList().Find(t => t.Id == giftId);

                    // Receiver and giver are checked separately. When the local account is both,
                    // it gains Prize and Charm and pays Cost in the same reply, for example Prize
                    // 10 and Cost 30 give a net change of -20 diamonds.
                    if (receiver.Id == account.Id)
                    {
                        account.Diamonds += gift.Prize;
                        account.Charm += gift.Charm;
                    }

                    if(giver.Id == account.Id)
                    {
                        account.Diamonds -= gift.Cost;
                    }
                    
                    // The two branches differ only in the charm text. A negative charm already
                    // prints its own minus sign, while zero or more gets a leading plus, so 5
                    // becomes "+5".
                    if(gift.Charm < 0)
                    {
                        room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1031", giver.Nickname, gift.Name, receiver.Nickname, receiver.Nickname, gift.Charm.ToString(), gift.Prize.ToString());
                    }
                    else
                    {
                        room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1031", giver.Nickname, gift.Name, receiver.Nickname, receiver.Nickname, "+" + gift.Charm, gift.Prize.ToString());
                    }
                    

                    CommonMediatorMethods.ProcessAssetBundleRecord(gift);

                    GameEvent evt = new GameEvent(code);
                    evt.putData<Player>("player1", receiver);
                    evt.putData<Player>("player2", giver);
                    evt.putData<GiftVO>("gift", gift);
                    SendNotification(AvalonConstants.ON_GIVE_GIFT, evt);

                    SendNotification(AvalonConstants.ON_UPDATE_ACCOUNT_INFO);
                }
                else
                {
                    SendNotification(AvalonConstants.HINT_INFO, "对方已经离开房间");
                }



                
            }
            catch (Exception e)
            {
                Debug.Log("GiveGiftCommand.cs: " + e.Message);
            }
        }

        
    }
}
