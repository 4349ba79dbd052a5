/*
 * Continuous-duration achievement that counts an unbroken run of the frog's Eating state.
 */
using UnityEngine;
using com.tencent.pandora;
using Ixberex;

namespace SydaTia.Game
{
	public class ContinuousEatProcess :
		ContinuousProcess
	{
		protected override FrogState GetFrogState ()
		{
			return FrogState.Eating;
		}
	}
}
