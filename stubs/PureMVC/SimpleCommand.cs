// Stand-in for PureMVC (outside library, no package served): a command; the facade creates a new
// one for every notification it is registered for.
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class SimpleCommand : Notifier, ICommand
    {
        public virtual void Execute(INotification notification)
        {
        }
    }
}
