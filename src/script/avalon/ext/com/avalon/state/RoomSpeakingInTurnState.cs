/*
 * Sets up input while players speak in turn, based on the account's own state. SPEAKING gets the
 * GuoMai, YanMai and in-game speak buttons and a call to initSpeakTime. LINEUP and SHOOT get the
 * line-up button. Index above -1 adds the send button, and the four listed roles get XianDao once
 * the mission's Times is above zero.
 */
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.mediator;
using com.avalon.state;

namespace script.avalon.ext.com.avalon.state
{
	public class RoomSpeakingInTurnState : AbsRoomState
	{

        public override void updateInputMediator(InputMediator mediator)
        {
            Account account = App.getAccount(App.APP_ID);
            Room room = App.getRoom(App.APP_ID);

			switch(account.GetState().Id())
			{
			case (int)RoomStateType.SPEAKING:
				mediator.showGuoMaiButton();
				mediator.showYanMaiButton();
				mediator.showSpeakInGameButton();
				mediator.initSpeakTime();

				// The speak button is deselected when the account is muted and selected otherwise,
				// so it mirrors IsMute.
				if (account.IsMute)
				{
					mediator.SpeakInGameButton.Deselect();
				}
				else
				{
					mediator.SpeakInGameButton.Select();
				}

				break;
			case (int)RoomStateType.LINEUP:
			case (int)RoomStateType.SHOOT:
				mediator.showLineUpButton();

				break;
			default:
				break;
			}

            if (account.Index > -1)
            {
                mediator.showSendButton();
            }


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

        }

		public override int Id()
		{
			return SPEAKING_IN_TURN;
		}
	}
}
