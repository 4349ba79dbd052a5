using UnityEngine;

namespace Ixberex
{
    public static class UIFinder
    {
        /// <summary>
        /// The T on the object at path below root, or null.
        /// </summary>
        public static T Find<T>(Transform root, string path) where T : Component
        {
            var node = root.Find(path);
            return node == null ? null : node.GetComponent<T>();
        }
    }
}
