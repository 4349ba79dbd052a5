using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Base of the components on list cells. Cells are reused, so a cell keeps what it showed
    /// before until it is filled again.
    /// </summary>
    public abstract class IUListItemView : MonoBehaviour
    {
    }
}
