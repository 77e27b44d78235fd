/*
 * Static registry of popup dialogs created from Resources prefabs under the object tagged UIRoot.
 * Each popup is tracked in one static list: removeDialog destroys one, removeAllDialog spares
 * those carrying DontRemoveProperty, ForceRemoveAllDialog destroys every one, and clear only
 * forgets them. A single freeze dialog is tracked separately, and HintInfo hides it before showing
 * a hint.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.avalon.gameRoomScene
{
	public class DialogManager
	{

		private static List<GameObject> dialogs = new List<GameObject>();

		public static GameObject popupDialog(string prefab) {
			GameObject UIRoot = GameObject.FindWithTag("UIRoot");
			GameObject pDialog = (GameObject)GameObject.Instantiate(Resources.Load(prefab));
			pDialog.transform.SetParent(UIRoot.transform);
			pDialog.transform.localScale = Vector2.one;
			// Zero offsets make the rect match its anchors, and with scale 1 and local position
			// zero the dialog sits exactly on them.
			pDialog.GetComponent<RectTransform>().offsetMin = new Vector2(0,0);
			pDialog.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
			pDialog.transform.localPosition = Vector2.zero;
			DialogManager.dialogs.Add(pDialog);
			return pDialog;
		}

		public static void HintInfo(string message) {
			hideFreezeDialog();
			popupDialog ("Prefabs/dialog/hintInfoDialog").GetComponent<com.avalon.mediator.dialog.HintInfoDialogMediator> ().message.text = message;
		}

		/// <summary>
		/// Matches by reference; the break after Remove leaves the loop before the enumerator
		/// resumes over the changed list. An object not in the list is not destroyed.
		/// </summary>
		public static void removeDialog(GameObject gameObject)
		{
			foreach (GameObject go in DialogManager.dialogs)
			{
				if (go == gameObject)
				{
					DialogManager.dialogs.Remove(go);
					GameObject.Destroy(gameObject);
					Debug.Log("removeDialog:" + DialogManager.dialogs.Count);
					break;
				}
			}
		}

		public static void removeAllDialog()
		{
			// Survivors are collected and added back after Clear, because the list cannot be
			// changed while it is being enumerated.
			List<GameObject> keep = new List<GameObject>();
			foreach (GameObject go in DialogManager.dialogs)
			{
				Debug.Log("removeAllDialog:" + go);
				if (go.GetComponent<com.avalon.mediator.dialog.DontRemoveProperty>() == null) {
					GameObject.Destroy(go);
				} else {
					keep.Add (go);
				}
			}
			DialogManager.dialogs.Clear();
			foreach (GameObject go in keep) {
				DialogManager.dialogs.Add (go);
			}
		}

		/// <summary>
		/// Only drops the references; the GameObjects themselves are not destroyed.
		/// </summary>
		public static void clear() {
			dialogs.Clear();
		}

		public static void ForceRemoveAllDialog(){
			foreach (GameObject go in DialogManager.dialogs)
			{
				GameObject.Destroy(go);
			}
			DialogManager.dialogs.Clear();
		}

		static GameObject freezeDialog;

		public static void showFreezeDialog() {
			freezeDialog = DialogManager.popupDialog("Prefabs/Dialog/ImgFreezeDialog");
		}

		public static void hideFreezeDialog() {
			// The null check makes repeated calls harmless.
			if (freezeDialog != null) {
				removeDialog (freezeDialog);
				freezeDialog = null;
			}
		}

	}
}
