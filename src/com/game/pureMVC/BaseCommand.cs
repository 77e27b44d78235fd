using PureMVC.Patterns;

namespace com.game.pureMVC
{
    /// <summary>
    /// The facade creates a new command for every notification it handles; m_AppId is the key of
    /// that facade, set before Execute runs.
    /// </summary>
    public class BaseCommand : SimpleCommand
    {
        protected string m_AppId;

        public override void InitializeNotifier(string key)
        {
            base.InitializeNotifier(key);
            m_AppId = key;
        }
    }
}
