using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Base of the list views: SetDataCount(n) shows n cells, each filled by the cell renderer.
    /// </summary>
    public abstract class IUListView : MonoBehaviour
    {
        protected OnCellRenderer m_CellRenderer;

        /// <summary>
        /// When true, SetDataCount scrolls the list back to its first cell.
        /// </summary>
        public bool autoAdjustPosition { get; set; } = true;

        public void SetCellRenderer(OnCellRenderer renderer)
        {
            m_CellRenderer = renderer;
        }

        public abstract void SetDataCount(int count);
    }
}
