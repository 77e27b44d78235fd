/*
 * Base for the Avalon commands. It adds a helper that reports an exception's stack trace under the
 * current account id, and a lookup of the AvalonProxy registered with the facade for this
 * command's m_AppId.
 */
using System;
using com.avalon.entity;
using com.avalon.proxy;
using PureMVC.Patterns;
using com.game.pureMVC;

namespace com.avalon.commander
{
    public class AvalonBaseCommander : BaseCommand
    {
        protected void SendError(Exception exception)
        {
            Account account = App.getAccount(m_AppId);
            RetrieveProxy().sendError(account.Id, exception.StackTrace);
        }

        protected AvalonProxy RetrieveProxy()
        {
            return PureMVC.Patterns.Facade.Instance(m_AppId).RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
        }
    }
}
