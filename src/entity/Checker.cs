/*
 * Holds a pair of short indexes, CheckerIndex and TargerIndex, set together by the constructor and
 * each replaceable later through its property.
 */
namespace com.avalon.entity
{
    public class Checker
    {
        private short checkerIndex;
        private short targerIndex;

        public Checker(short checkerIndex, short targetIndex)
        {
            this.checkerIndex = checkerIndex;
            this.targerIndex = targetIndex;
        }

        public short CheckerIndex
        {
            get { return checkerIndex; }
            set { checkerIndex = value; }
        }

        public short TargerIndex
        {
            get { return targerIndex; }
            set { targerIndex = value; }
        }
    }
}
