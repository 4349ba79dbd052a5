/*
 * Saved item slot holding id a and count b. Every setter marks it dirty in ItemMgr's shared
 * recorder, so that recorder sees each change.
 */
using UnityEngine;
using SydaTia.Game;
using Ixberex;
using com.tencent.pandora;

namespace SydaTia.Game
{
	public class ItemPair :
	DataDirtyHandler
	{
		public int a;   // id
		public int b;   // count

		public ItemPair()
		{
			SetDirtyRecorder(ItemMgr.dataDirtyRecorder);
		}

		public int GetItemID()
		{
			return a;
		}

		public void SetItemID(int id)
		{
			a = id;
			SetDataDirty();
		}

		public int GetItemCount()
		{
			return b;
		}

		public void AddItemCount(int count)
		{
			b += count;
			SetDataDirty();
		}

		public void SetItemCount(int count)
		{
			b = count;
			SetDataDirty();
		}

		public bool GetIsEmpty()
		{
			// Emptiness depends only on the count; for example, id 5 with count 0 is empty.
			return b <= 0;
		}
	}
}
