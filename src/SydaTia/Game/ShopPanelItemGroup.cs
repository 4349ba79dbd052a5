/*
 * Row item that collects the ShopPanelItemCell components under it on first use, searching again
 * whenever the cached array is null or empty.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class ShopPanelItemGroup : IUListItemView 
	{
		private ShopPanelItemCell[] m_ItemCells;

		public ShopPanelItemCell[] itemCells{
			get{
				if (m_ItemCells == null || m_ItemCells.Length == 0) {
					m_ItemCells = GetComponentsInChildren<ShopPanelItemCell> ();
				}
				return m_ItemCells;
			}
		}
	}

}
