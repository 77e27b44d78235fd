using com.avalon.constant;
using com.avalon.entity;
using com.avalon.mediator;
using com.avalon.state;

namespace script.avalon.ext.com.avalon.state
{
    public class RoomExpeditionState : AbsRoomState
    {
        /// <summary>
        /// As in the other game phases, the red side may still ask to assassinate; a team member on
        /// the expedition gets the end-turn button, whose click InputMediator accepts here (and in the speaking turn).
        /// </summary>
        public override void updateInputMediator(InputMediator mediator)
        {
            Account account = App.getAccount(App.APP_ID);
            Room room = App.getRoom(App.APP_ID);
            switch (account.Role)
            {
                case Role.MORDRED:
                case Role.MORGANA:
                case Role.ASSASSIN:
                case Role.HENCHMEN:
                    if (room.getCurrentMission().Times > 0)
                    {
                        mediator.showXianDaoButton();
                    }
                    break;
                default:
                    break;
            }

            if (account.GetState().Id() == AccountState.ON_GO)
            {
                mediator.showGuoMaiButton();
            }

            if (account.Index > -1)
            {
                mediator.showSendButton();
            }
        }

        public override int Id()
        {
            return EXPEDITION;
        }
    }
}
