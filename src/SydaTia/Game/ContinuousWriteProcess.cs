/*
 * Continuous-duration achievement that counts an unbroken run of the frog's Writting state.
 */
using UnityEngine;
using com.tencent.pandora;
using Ixberex;

namespace SydaTia.Game
{
	public class ContinuousWriteProcess :
		ContinuousProcess
	{

		protected override FrogState GetFrogState ()
		{
			return FrogState.Writting;
		}
	}
}
