/*
 * Checks that a PureMVC mediator hears notifications only while its object lives. With a tagged
 * UIRoot and a Login object built with LoginMediator, a HINT_INFO notification puts its text on
 * screen. After the object is destroyed and a frame has run, a second one adds no text and no
 * second hint dialog.
 */
using com.avalon.constant;
using com.avalon.entity;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class FrameworkTests : GameTest
    {
        [Fact]
        public void MediatorHearsItsNotificationsUntilDestroyed()
        {
            Config.ver = Config.ServerVer = "1.0.0";
            GameObject root = Host.Build("UIRoot", "");
            root.tag = "UIRoot";
            GameObject login = Host.Build("Login", "com.avalon.mediator.LoginMediator");
            PureMVC.Patterns.Facade.Instance(App.APP_ID).SendNotification(AvalonConstants.HINT_INFO, "first");
            Assert.Contains("\"first\"", Screen());

            Object.Destroy(login);
            Frames(1);
            PureMVC.Patterns.Facade.Instance(App.APP_ID).SendNotification(AvalonConstants.HINT_INFO, "second");
            Assert.DoesNotContain("second", Screen());
            Assert.Single(Host.Objects(), go => go.name.StartsWith("hintInfoDialog"));
        }
    }
}
