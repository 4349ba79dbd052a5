/*
 * Runs the startup checks in a fixed order: frog birth, offline income, weekly sign-in, then tips.
 * Each step either calls OnStepFinish at once to move on, or opens a panel and returns without
 * advancing the index.
 */
using UnityEngine;
using Ixberex;
using SydaTia.Game;

namespace SydaTia.Game
{
	public class StateChecker : TSingleton<StateChecker>
	{
		private System.Action[] m_CheckFuns;
		private int m_CheckIndex;
		protected TipsPlayer m_TipsPlayer;

		public override void OnSingletonInit()
		{
			m_CheckFuns = new System.Action[]{
				DoFrogBornChecker,
				DoOfflineChecker,
				DoSignStateChecker,
				DoTipsChecker,
			};
		}
		private void DoSignStateChecker()
		{
			if(SignSystem.S.weekSignState.isSignAble)
			{
				UIMgr.S.OpenPanel(UIID.SignPanel);
			}
			else
			{
				OnStepFinish();
			}
		}

		public void StartChecker()
		{
			// Starting at -1 makes the first OnStepFinish run index 0, the birth check.
			m_CheckIndex = - 1;
			OnStepFinish();
		}

		protected void DoOfflineChecker()
		{
			if(OfflineIncomePanel.TryOpenOfflinePanel())
			{
				return;
			}

			OnStepFinish();
		}

		protected void DoTipsChecker()
		{
			if(m_TipsPlayer == null)
			{
				// Created once and reused; its finish callback advances to the next step.
				m_TipsPlayer = new TipsPlayer(OnAllTipsShowFinish);
			}

			m_TipsPlayer.ShowAllTips();
		}

		protected void OnAllTipsShowFinish()
		{
			OnStepFinish();
		}

		protected void DoFrogBornChecker()
		{
			if(Frog.data.GetIsBorn())
			{
				OnStepFinish();
				return;
			}

			UIMgr.S.OpenPanel(UIID.BornPanel);

			StopAllStep();
		}

		protected void OnStepFinish()
		{
			m_CheckIndex ++;

			// Once past the last step, further calls do nothing.
			if(m_CheckIndex >= m_CheckFuns.Length)
			{
				return;
			}

			m_CheckFuns[m_CheckIndex].Invoke();
		}

		protected void StopAllStep()
		{
			
		}
	}
}
