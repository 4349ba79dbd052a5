/*
 * Reads ApplicationMgr.S while logging in Awake, then destroys its own GameObject in Start.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
	public class AppLoader : MonoBehaviour
	{
		private void Awake()
		{
			Log.i("Init[{0}]", ApplicationMgr.S.GetType().Name);
		}

		private void Start()
		{
			Destroy(gameObject);
		}
	}
}
