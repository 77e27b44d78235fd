/*
 * Stops the local player's audio on leaving a room. All playback is stopped, publishing stops only
 * if the account is in a speaking state, and the sound manager is silenced.
 */
using PureMVC.Interfaces;
using com.avalon.gameRoomScene;
using UnityEngine;
using com.avalon.state;


namespace com.avalon.commander
{
	public class LeaveRoomCommander : AvalonBaseCommander
	{
		public override void Execute (INotification notification)
		{
			try{
				com.avalon.entity.Account account = com.avalon.entity.App.getAccount (m_AppId);
				// Playback is stopped whatever the state, unlike publishing below.
				account.stopAllPlay();
				// States 4, 9 and 1 publish, the states in which JoinRoomCommander starts publishing.
				if (account.GetState().Id() == AbsPlayerState.IN_GAME_SPEAK || account.GetState().Id() == AbsPlayerState.ASSASSINATE || account.GetState().Id() == AbsPlayerState.IN_IDLE_SPEAK) {
					account.stopPublish();
				}

				SoundManager.GetInstance ().stopSound ();
			} catch (System.Exception e) {
				Debug.Log ("BroadcastMessageCommand.cs: " + e.Message);
			}
		}
			
	}
}
