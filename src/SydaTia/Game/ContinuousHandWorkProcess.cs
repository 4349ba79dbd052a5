/*
 * Continuous-duration achievement that counts an unbroken run of the frog's WatchTV state.
 */
using UnityEngine;
using com.tencent.pandora;
using Ixberex;

namespace SydaTia.Game
{
	public class ContinuousHandWorkProcess :
		ContinuousProcess
	{
		protected override FrogState GetFrogState ()
		{
			return FrogState.WatchTV;
		}
	}
}
