using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// A list of sprites looked up by name (an asset, loaded like any ScriptableObject).
    /// </summary>
    public class SpritesData : ScriptableObject
    {
        [SerializeField]
        private List<Sprite> m_SpritesList = new List<Sprite>();

        public List<Sprite> spritesList
        {
            get { return m_SpritesList; }
        }

        /// <summary>
        /// The first sprite with that name, or null.
        /// </summary>
        public Sprite Find(string name)
        {
            return m_SpritesList.Find(s => s.name == name);
        }
    }
}
