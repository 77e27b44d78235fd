/*
 * Base mediator for this app: it reports App.APP_ID as its app id and fetches the AvalonProxy
 * registered under that type's full name, or null.
 */
using com.avalon.entity;
using com.avalon.proxy;
using com.game.pureMVC;
using PureMVC.Patterns;

namespace com.avalon.mediator
{
    public class AvalonAppMediator : BaseMediator
    {
        public override string getAppId()
        {
            return App.APP_ID;
        }
        
        protected AvalonProxy RetrieveProxy()
        {
            return FacadeInstance.RetrieveProxy(typeof(AvalonProxy).ToString()) as AvalonProxy;
        }
    }
}
