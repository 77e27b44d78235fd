/*
 * Plain data holder for a task entry: an Id, an integer Type, an integer Conditions value and a
 * Done flag, each read and written through a property with no checks.
 */
namespace com.avalon.entity
{
    public class DailyTaskVO
    {
        private int type;
        private bool done;
        private int conditions;
        private int id;

        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool Done
        {
            get { return done; }
            set { done = value; }
        }

        public int Conditions
        {
            get { return conditions; }
            set { conditions = value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
    }
}
