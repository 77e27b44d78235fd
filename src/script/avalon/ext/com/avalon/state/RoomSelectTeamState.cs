/*
 * Sets up input for team selection. The MORDRED, MORGANA, ASSASSIN and HENCHMEN roles get XianDao
 * once the current mission's Times is above zero. The current team's leader gets the commit
 * button, and an account with Index above -1 gets the send button.
 */
using System;
using com.avalon.mediator;
using com.avalon.entity;
using com.avalon.constant;
using com.avalon.state;

namespace script.avalon.ext.com.avalon.state
{
	public class RoomSelectTeamState : AbsRoomState
	{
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

            // Leader is an index into the present players. The match is then made by Id, so only
            // the account whose Id equals that player's can commit.
            Player leader = room.findPlayerFromPresentByIndex(room.getCurrentMission().getCurrentTeam().Leader);
			if (account.Id == leader.Id)
			{
				mediator.showCommitButton();
			}

			if (account.Index > -1)
			{
				mediator.showSendButton();
			}
            

        }

		public override int Id()
		{
			return SELECT_TEAM;
		}
	}
}
