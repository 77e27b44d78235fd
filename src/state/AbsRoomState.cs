/*
 * Ids 0 to 8 for room phases, and subclasses update an InputMediator. Names shared with
 * AbsPlayerState have different numbers here, such as VOTE 4 against 5, so the two sets must not
 * be mixed.
 */
using com.avalon.mediator;

namespace com.avalon.state
{
    /// <summary>
    /// 房间状态基类
    /// </summary>
    public abstract class AbsRoomState
    {
        public const int IDLE = 0; //空闲状态
        public const int PREPARE = 1; //开局
        public const int FAIRY_CHECK = 2; //影刺查验
        public const int SPEAKING_IN_TURN = 3; //轮流发言
        public const int VOTE = 4;//投票
        public const int SELECT_TEAM = 5;//组队
        public const int MVP_VOTE = 6;
        public const int EXPEDITION = 7; //远征
        public const int ASSASSINATE = 8;//刺杀
        
        
        public abstract void updateInputMediator(InputMediator mediator);

        public abstract int Id();
    }
}
