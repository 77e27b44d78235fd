using com.avalon.entity;
using com.avalon.mediator;
using com.avalon.state;

namespace script.avalon.ext.com.avalon.state
{
    public class RoomAssassinateState : AbsRoomState
    {
        /// <summary>
        /// The assassin picks a target by tapping a seat (SeatMediator), so only the send button is
        /// shown here.
        /// </summary>
        public override void updateInputMediator(InputMediator mediator)
        {
            Account account = App.getAccount(App.APP_ID);
            if (account.Index > -1)
            {
                mediator.showSendButton();
            }
        }

        public override int Id()
        {
            return ASSASSINATE;
        }
    }
}
