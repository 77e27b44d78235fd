namespace com.avalon.mediator.constants
{
    /**
     * 弹幕类型
     * 
     */
    public class DanMuType
    {
        /**
         * Gold,币
         */
        public const int Gold = 1;

        /**
         * Silver,币
         */
        public const int Silver = 2;

        /**
         * Bronze,铜币
         */
        public const int Bronze = 3;
    }
}
