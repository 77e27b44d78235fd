/*
 * Reads the seven-day sign-in task state from a packet and broadcasts it as a SignInData.
 */
using PureMVC.Interfaces;
using com.game.core;
using com.avalon.entity;
using com.avalon.constant;
using LitJson;


namespace com.avalon.commander
{
    public class LoadSignCommander : AvalonBaseCommander
    {
        public override void Execute(INotification notification)
        {
            // No result code is checked and there is no try/catch, so a missing "signTask" or a
            // non-bool value throws to the caller.
            JsonPacket jp = notification.Body as JsonPacket;
            JsonData signInfo = jp.GetData("signTask");
            SignInData signInData = new SignInData();
            // Each key holds one day's flag, from first through seventh.
            signInData.firstDay = (bool) signInfo["first"];
            signInData.secondDay = (bool) signInfo["second"];
            signInData.thirdDay = (bool) signInfo["third"];
            signInData.fourthDay = (bool) signInfo["fourth"];
            signInData.fifthDay = (bool) signInfo["fifth"];
            signInData.sixthDay = (bool) signInfo["sixth"];
            signInData.seventhDay = (bool) signInfo["seventh"];
            SendNotification(AvalonConstants.ON_LOAD_SIGN_IN, signInData);
        }
    }
}
