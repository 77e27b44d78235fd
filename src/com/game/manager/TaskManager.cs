namespace com.game.manager
{
    /// <summary>
    /// Started once at startup with its tick interval in frames. No code adds a task to it, so it
    /// has nothing to run.
    /// </summary>
    public class TaskManager
    {
        private static TaskManager instance = new TaskManager();

        public static TaskManager getInstance()
        {
            return instance;
        }

        public void Start(int interval)
        {
        }
    }
}
