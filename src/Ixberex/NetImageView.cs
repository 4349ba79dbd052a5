using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Image shown from a web address. Nothing is downloaded here: the address is kept and logged.
    /// </summary>
    public class NetImageView : MonoBehaviour
    {
        private string m_ImageUrl;

        public string imageUrl
        {
            get { return m_ImageUrl; }
            set
            {
                m_ImageUrl = value;
                Log.i("NetImageView: load {0}", value);
            }
        }
    }
}
