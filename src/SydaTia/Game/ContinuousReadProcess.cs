/*
 * Continuous-duration achievement that counts an unbroken run of the frog's Reading state.
 */
using UnityEngine;
using com.tencent.pandora;
using Ixberex;

namespace SydaTia.Game
{
	public class ContinuousReadProcess :
		ContinuousProcess
	{
		protected override FrogState GetFrogState ()
		{
			return FrogState.Reading;
		}
	}
}
