/*
 * Static helpers for mediators: clearing children, setting image alpha, forcing layout rebuilds,
 * and showing item skins and animations from asset bundles. Skins and animations resolve a bundle,
 * reusing one already in memory before reading AssetBundlePath, and instantiate the named prefab
 * under a container. Animations play "runstate" and are destroyed once it has run through, polled
 * by a coroutine hosted on the global controller.
 */
using System.Collections;
using System.IO;
using System.Linq;
using DG.Tweening;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using com.avalon.entity;
using com.avalon.constant;
using com.game.utils;
using com.avalon.platform.utils;

namespace com.avalon.utils
{
	public class CommonMediatorMethods {
		public static void DeleteAllChildren(GameObject ContentPanel){
			// Destroy is deferred to the end of the frame, so iterating the transform while
			// destroying skips no child, but the children stay in the hierarchy until then.
			foreach(Transform child in ContentPanel.transform){
				GameObject.Destroy(child.gameObject);
			}
	    }

        public static void ChangeImageAlpha(RawImage rawImage,int value=255)
        {
            Color changedColor = rawImage.color;
            // Color channels range from 0 to 1, so the value, from 0 to 255, is scaled down; the
            // default 255 gives full opacity.
            changedColor.a = value / 255f;
            rawImage.color = changedColor;
        }

        public static void ChangeImageAlpha(Image image, int value = 255)
        {
            Color changedColor = image.color;
            changedColor.a = value / 255f;
            image.color = changedColor;
        }

        /// <summary>
        /// Unity refuses to load a bundle file that is already loaded, so a bundle in memory whose
        /// name equals the lowercased file name is reused. Only when none matches is the file read
        /// from disk.
        /// </summary>
        private static AssetBundle LoadAssetBundle(PrefabItemVO itemVo)
        {
            AssetBundle assetBundle = null;
            // Try to load assetBundle from App storage
            AssetBundle[] assetBundles = Resources.FindObjectsOfTypeAll<AssetBundle>();
            foreach (var item in assetBundles)
            {
                if (itemVo.FileName.ToLower() == item.name)
                {
                    assetBundle = item;
                    break;
                }
            }
            if (assetBundle==null)
            {
                assetBundle = AssetBundle.LoadFromFile(itemVo.AssetBundlePath());
            }
            return assetBundle;
        }

        /// <summary>
        /// swith skillItemVo to MallItemVO  
        /// get skill directive according to MallItemVO  
        /// </summary>
        /// <param name="mi"></param>
        /// <param name="Container"></param>
        /// <param name="scale"></param>
        public static void ShowSkin(PrefabItemVO mi, GameObject Container, float scale) {
            // mi must be a MallItemVO. It is replaced by the store list's entry for its ItemId,
            // and that entry's status and file name decide what is shown.
            mi = StoreItemListCtrl.GetInstance().GetItem((mi as MallItemVO).ItemId);

            if (mi.StatusIsValid())
            {
                GameObject skin = GameObject.Instantiate((GameObject)LoadAssetBundle(mi).LoadAsset(mi.FileName));
                skin.transform.SetParent(Container.transform);
                // Anchors and pivot at (0.5, 0) pin the skin's bottom centre to the container's
                // bottom centre, so a zero local position stands it there. The localPosition
                // assignment comes after position and is the one that takes effect.
                skin.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0);
                skin.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0);
                skin.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0);
                skin.transform.position = Vector2.zero;
                skin.transform.localPosition = Vector2.zero;
                skin.transform.localScale = new Vector2(scale, scale);
            }
        }

        public static void ShowAnimation(PrefabItemVO mi, GameObject AnimContainer)
        {
            if (mi.StatusIsValid())
            {
                Debug.Log("no need to update cache");
                // Nothing is shown unless the item status is valid and the bundle file already
                // exists on disk.
                if (File.Exists(mi.AssetBundlePath()))
                {
                    // Load texture from Disk, instantiate and show it
                    UnityEngine.Object prefab = LoadAssetBundle(mi).LoadAsset(mi.FileName);
                    GameObject animation = GameObject.Instantiate((GameObject) prefab);
                    animation.transform.SetParent(AnimContainer.transform);
                    animation.transform.localScale = Vector2.one;
                    animation.transform.localPosition = Vector2.one;
                    Animator animator = animation.GetComponent<Animator>();
                    animator.Play("runstate");
                    // The static class cannot run coroutines itself, so the global controller
                    // hosts the wait that destroys the instance after its animation ends.
                    GlobalCtrl.Instance().getGlobalCtrl().StartCoroutine(YieldAniFinish(animator, () => {
                        GameObject.Destroy(animation);
                    }));
                }
            }
        }

        /// <summary>
        /// Waits one frame, then checks layer 0: a normalizedTime above 1 means the current state
        /// has finished a full run, so the action runs. Otherwise a fresh coroutine repeats the
        /// check on the next frame.
        /// </summary>
        public static IEnumerator YieldAniFinish(Animator ani, UnityAction action) {
            yield return null;
            if (ani.GetCurrentAnimatorStateInfo(0).normalizedTime > 1f)
            {
                action();
            }
            else {
                GlobalCtrl.Instance().getGlobalCtrl().StartCoroutine(YieldAniFinish(ani, action));
            }
        }
        

        /// <summary>
        /// scale fly animation  
        /// </summary>
        /// <param name="mi"></param>
        /// <param name="AnimContainer"></param>
        public static void ShowAnimation(PrefabItemVO mi, GameObject AnimContainer,Vector2 sender, Vector2 receiver, SeatMediator receiverSeat)
        {
            if (mi.StatusIsValid())
            {
                Debug.Log("no need to update cache");
                if (File.Exists(mi.AssetBundlePath()))
                {
                    // Load texture from Disk, instantiate and show it
                    UnityEngine.Object prefab = LoadAssetBundle(mi).LoadAsset(mi.FileName);
                    GameObject animation = GameObject.Instantiate((GameObject)prefab);
                    animation.transform.SetParent(AnimContainer.transform);
                    animation.transform.localScale = Vector2.one; 
                    Vector3 start = AnimContainer.transform.InverseTransformPoint(sender);
                    animation.transform.localPosition = start;
                    Vector3 end = AnimContainer.transform.InverseTransformPoint(receiver);
                    // This is half the absolute x and y distance, measured from the container
                    // origin rather than between the points. For example, start (100,0) and end
                    // (300,100) give (100,50), while their midpoint would be (200,50).
                    Vector3 controlPoint = new Vector3(Mathf.Abs(start.x-end.x)/2, Mathf.Abs(start.y - end.y) / 2);
                    // Uses twenty points with t = 1/20 up to 20/20, so the path omits the start,
                    // where the instance already sits, and ends exactly at the receiver. The tween
                    // walks them in straight segments over 0.5 seconds.
                    Vector3[] paths = BezierUtils.GetBeizerList(start, controlPoint, end, 20);
                    Tween twn = animation.transform.DOLocalPath(paths, 0.5f, PathType.Linear, PathMode.Full3D);
                    twn.onComplete = delegate () {
                        // If the receiving seat has no player when the flight ends, the instance
                        // is destroyed. Otherwise it moves under that seat's container and plays
                        // there until it finishes.
                        if (receiverSeat.getPlayer()==null)
                        {
                            GameObject.Destroy(animation);
                        }
                        else {
                            animation.transform.SetParent(receiverSeat.AnimContainer.transform);
                            Animator animator = animation.GetComponent<Animator>();
                            animator.Play("runstate");
                            GlobalCtrl.Instance().getGlobalCtrl().StartCoroutine(YieldAniFinish(animator, () => {
                                GameObject.Destroy(animation);
                            }));
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Acts only when the target version is newer than the current one and loading has not
        /// completed. The cached file is then deleted, and the database row keyed by the lowercased
        /// file name is either created with two zeros or updated with 0 while keeping its "v"
        /// value.
        /// </summary>
        public static void ProcessAssetBundleRecord(PrefabItemVO itemVo)
        {
            //for check out edited file
            if (itemVo.TargetVersionNum > itemVo.CurrentVersionNum() && itemVo.LoadingStatus() != FileLoadingStatus.complete)
            {
                //delete file on disk
                FileManagerUtils.GetInstance().deleteFile(itemVo.AssetBundlePath());

                //process record. in database
                DataRow drAssetBundle = SqliteHelp.read(itemVo.FileName.ToLower());
                if (drAssetBundle == null)
                {
                    SqliteHelp.write(itemVo.FileName.ToLower(), 0, 0);
                }
                else
                {
                    SqliteHelp.update(itemVo.FileName.ToLower(), 0, (int)drAssetBundle["v"]);
                }
            }
        }

        /// <summary>
        /// Rebuilds the layout at once, so sizes and positions are correct within the same frame.
        /// </summary>
        public static void UpdateLayout(RectTransform rect) {
             LayoutRebuilder.ForceRebuildLayoutImmediate(rect);
        }
	}
}
