using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Fills the list cell root with the data at index.
    /// </summary>
    public delegate void OnCellRenderer(Transform root, int index);
}
