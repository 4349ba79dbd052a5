using System;

namespace Ixberex
{
    /// <summary>
    /// An int kept in memory XORed with a per-instance key, so a memory scan does not find the
    /// plain value. Converts to and from int implicitly.
    /// </summary>
    public struct EInt
    {
        private static int s_NextKey = Environment.TickCount;

        private int m_Key;
        private int m_Masked;

        public EInt(int value)
        {
            m_Key = s_NextKey = unchecked(s_NextKey * 1103515245 + 12345);
            m_Masked = value ^ m_Key;
        }

        private int value
        {
            get { return m_Masked ^ m_Key; }
        }

        public static implicit operator EInt(int value)
        {
            return new EInt(value);
        }

        public static implicit operator int(EInt e)
        {
            return e.value;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }
}
