using com.avalon.entity;
using com.avalon.state;

namespace script.avalon.ext.com.avalon.state
{
    public class PlayerLineUpState : AbsPlayerState
    {
        /// <summary>
        /// Nothing to do: SeatMediator draws the seat from the state id itself.
        /// </summary>
        public override void updateSeatMediator(SeatMediator mediator)
        {
        }

        public override int Id()
        {
            return LINE_UP;
        }
    }
}
