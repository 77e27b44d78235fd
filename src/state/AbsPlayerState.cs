/*
 * Base class for player states. Each state reports one of the ids 0 to 10 from Id(), and
 * PlatFormUtils.answer switches on these ids. Subclasses also update a SeatMediator.
 */
using com.avalon.entity;

namespace com.avalon.state
{
    public abstract class AbsPlayerState
    {
        public const int IDLE = 0; //空闲状态
        public const int IN_IDLE_SPEAK = 1; //空闲发言中
        public const int FAIRY_CHECK = 2; //精灵
        public const int SELECT_TEAM = 3; //选人
        public const int IN_GAME_SPEAK = 4; //投票开始前发言中
        public const int VOTE = 5; //投票
        public const int WAITING_GAME = 6; //等待开始游戏
        public const int IN_GAME = 7; //进行中
        public const int EXPEDITION = 8; //远征
        public const int ASSASSINATE = 9; //刺杀
        public const int LINE_UP = 10;//上麦
        public abstract void updateSeatMediator(SeatMediator mediator);
        public abstract int Id();
    }
}
