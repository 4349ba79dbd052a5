/*
 * Checks that a Unity Ads game ID is present before adapter init, warning and returning false when
 * it is null or empty.
 */
using UnityEngine;

namespace Ixberex
{
	public class UnityAdsAdapter : AbstractAdsAdapter
	{
		public UnityAdsAdapter()
		{
		}

		protected override bool DoAdapterInit(SDKConfig config, SDKAdapterConfig adapterConfig)
		{
			string gameID = GetAdsGameID(config);
			if (string.IsNullOrEmpty(gameID))
			{
				Log.w("Invalid Unity Ads Config.");
				return false;
			}

			return true;
		}

		private string GetAdsGameID(SDKConfig config)
		{
			return string.Empty;
		}
	}
}
