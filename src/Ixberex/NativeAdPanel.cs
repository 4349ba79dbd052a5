/*
 * Opens a native ad view from panel arguments: a resource name, then an optional full-screen flag
 * that defaults to true.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Ixberex
{
	public class NativeAdPanel : AbstractPanel
	{
		[SerializeField] private NativeAdView m_NativeAdView;

		protected override void OnPanelOpen(params object[] args)
		{
			// With no arguments there is no resource to show, so the panel closes itself.
			if (args == null || args.Length == 0)
			{
				CloseSelfPanel ();
				return;
			}

			string  resName = args[0] as string;
			bool isFullScreen = true;
			if (args.Length > 1)
			{
				isFullScreen = (bool) args[1];
			}

			m_NativeAdView.ShowAd(resName,isFullScreen);
		}

		public override BackKeyCodeResult OnBackKeyDown ()
		{
			return BackKeyCodeResult.BLOCK;
		}
	}
}
