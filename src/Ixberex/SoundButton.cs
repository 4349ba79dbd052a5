using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Button sound; defaultClickSound is the resource name of the common click.
    /// </summary>
    public class SoundButton : MonoBehaviour
    {
        public static string defaultClickSound { get; set; }
    }
}
