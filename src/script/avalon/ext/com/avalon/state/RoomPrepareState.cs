/*
 * During the prepare phase only an account with Index above -1 gets the send button, and this
 * state adds no other button.
 */
using System;
using com.avalon.mediator;
using com.avalon.entity;
using com.avalon.state;

namespace script.avalon.ext.com.avalon.state
{
	public class RoomPrepareState : AbsRoomState
	{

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
            return PREPARE;
        }
    }
}
