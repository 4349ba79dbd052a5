/*
 * Continuous-duration achievement that counts an unbroken run of the frog's Sleeping state.
 */
using UnityEngine;
using com.tencent.pandora;
using Ixberex;

namespace SydaTia.Game
{
	public class ContinuousSleepProcess :
		ContinuousProcess
	{
		protected override FrogState GetFrogState ()
		{
			return FrogState.Sleeping;
		}
	}
}
