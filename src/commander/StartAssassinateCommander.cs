/*
 * Enters the assassination phase. Every seated player is first set to DECIDE, and then the roles
 * array gives each listed seat its role. MORDRED, MORGANA, OBERON and HENCHMEN become HEARASSASSIN
 * and ASSASSIN becomes HEARPLAYER, and the local account starts playing each of them unless it is
 * that player. Last, the room switches to ASSASSIN_VOTE, both timers take the server time, a
 * system message is added, and START_ASSASSINATE is sent.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.pureMVC;
using PureMVC.Interfaces;


namespace com.avalon.commander
{
    public class StartAssassinateCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            JsonPacket dp = notification.Body as JsonPacket;
            LitJson.JsonData roles = dp.GetData("roles");
            Room room = App.getRoom(m_AppId);

            //所有玩家为-思考中-状态
            foreach (Player player in room.getPresents())
            {
                player.SetState(PlayerState.DECIDE);
            }

            //为玩家赋状态
            Account account = App.getAccount(m_AppId);
            foreach (LitJson.JsonData roledata in roles)
            {
                Player player = room.findPlayerFromPresentByIndex((int)roledata["index"]);
                player.Role = (Role)(int)roledata["role"];
                // Roles not listed in the switch keep the DECIDE state set above and are not
                // played.
                switch (player.Role)
                {
                    case Role.MORDRED:
                    case Role.MORGANA:
                    case Role.OBERON:
                    case Role.HENCHMEN:
                        player.SetState(PlayerState.HEARASSASSIN);
                        if (account.Id != player.Id)
                        {
                            account.startPlay(player.Id);
                        }
                        break;
                    case Role.ASSASSIN:
                        player.SetState(PlayerState.HEARPLAYER);
                        if (account.Id != player.Id)
                        {
                            account.startPlay(player.Id);
                        }
                        break;
                }
            }

            // The account's state is read only after every role has been applied, and the account
            // publishes only if it is in one of the two listening states.
            if (account.GetState().Id() == PlayerState.HEARASSASSIN || account.GetState().Id() == PlayerState.HEARPLAYER)
            {
                account.startPublish();
            }

            room.SetState(RoomState.ASSASSIN_VOTE);
            int time = dp.GetInt("time");
            room.EventTime = time;
            room.TotalTime = time;
            room.addMsg(Player.newInstanc(Player.SYSTEM_PLAYER_ID), MSGType.SYSTEM, "mes1010");
            this.SendNotification(AvalonConstants.START_ASSASSINATE);
        }
    }


}
