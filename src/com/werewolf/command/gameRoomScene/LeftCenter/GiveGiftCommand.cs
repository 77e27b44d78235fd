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
                    int BuffId = p.GetInt("buffId");
                    int SN1 = p.GetInt("player1");
                    int SN2 = p.GetInt("player2");
                    Room room = App.getRoom(m_AppId);
                    Account account = App.getAccount(m_AppId);

                    Player p1 = room.findPlayer(SN1);
                    Player p2 = room.findPlayer(SN2);


                    GiftVO gift = GiftListCtrl.GetInstance().GetGiftList().Find(t => t.Id == BuffId);

                    if (p1.Id == account.Id)
                    {
                        account.Diamonds += gift.Prize;
                        account.Charm += gift.Charm;
                    }

                    if(p2.Id == account.Id)
                    {
                        account.Diamonds -= gift.Cost;
                    }
                    
                    if(gift.Charm < 0)
                    {
                        room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1031", p2.Nickname, gift.Name, p1.Nickname, p1.Nickname, gift.Charm.ToString(), gift.Prize.ToString());
                    }
                    else
                    {
                        room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1031", p2.Nickname, gift.Name, p1.Nickname, p1.Nickname, "+" + gift.Charm, gift.Prize.ToString());
                    }
                    

                    CommonMediatorMethods.ProcessAssetBundleRecord(gift);

                    GameEvent evt = new GameEvent(code);
                    evt.putData<Player>("player1", p1);
                    evt.putData<Player>("player2", p2);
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
