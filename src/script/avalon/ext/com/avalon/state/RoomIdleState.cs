/*
 * Sets up input for the idle room phase based on the account's own state. An account with Index
 * above -1 gets the speak-in-idle button, selected in PREPARE and deselected in IDLE. It also gets
 * the ready, Kaihuan and Lizuo buttons. Every account gets the send button.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.mediator;
using com.avalon.state;

namespace script.avalon.ext.com.avalon.state
{
	public class RoomIdleState : AbsRoomState
	{

        public override void updateInputMediator(InputMediator mediator)
        {
            Account account = App.getAccount(App.APP_ID);
			// Switches on the account's own state rather than this room state, so players in the
			// same room can see different buttons.
			switch(account.GetState().Id())
			{
			case (int)RoomStateType.IDLE:
				if (account.Index > -1)
				{
					mediator.showSpeakInIdleButton();
					mediator.SpeakInIdleButton.Deselect();
				}

				break;
			case (int)RoomStateType.PREPARE:
				if (account.Index > -1)
				{
					mediator.showSpeakInIdleButton();
					mediator.SpeakInIdleButton.Select();
				}

				break;

			default:
				break;

			}

			if (account.Index > -1)
			{
				mediator.showReadyButton();
				mediator.showKaihuanButton();
				// The ready button's selection mirrors getReady() each time this runs.
				if (account.getReady())
				{
					mediator._readyButton.Select();
				}
				else
				{
					mediator._readyButton.Deselect();
				}

				mediator.showLizuoButton();

			}
            mediator.showSendButton();
        }

        public override int Id()
        {
            return IDLE;
        }
    }
}
