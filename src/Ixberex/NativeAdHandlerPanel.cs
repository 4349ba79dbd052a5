/*
 * Creates one RectTransform root for native ads, placed beside the UI panel root and shared
 * through a static field.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

namespace Ixberex
{
	public class NativeAdHandlerPanel : MonoBehaviour
	{
		public static Transform adRoot;
		public static void Open()
		{
			// Repeat calls return here, so the root is built only once.
			if (adRoot != null)
			{
				return;
			}
			var go = new GameObject("NativeAdHandler");
			go.AddComponent<RectTransform>();
			adRoot = go.transform;

			adRoot.SetParent(TMonoSingleton<UIMgr>.S.uiRoot.panelRoot.parent, true);
			adRoot.localPosition = Vector3.zero;
			adRoot.localScale = Vector3.one;
		}
	}
}
