using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Ixberex
{
    /// <summary>
    /// Reads a table file: UTF-8 text, tab-separated, the first line holds the column headers,
    /// then one row a line (blank lines are skipped). MoreFieldOnRow steps over columns the row
    /// class does not map and over empty cells; each Read* reads the cell it stopped at.
    /// </summary>
    public class DataStreamReader
    {
        private string[] m_Heads = new string[0];
        private List<string[]> m_Rows = new List<string[]>();
        private int[] m_FieldIndex = new int[0];
        private int m_Row;
        private int m_Column = -1;

        public DataStreamReader(byte[] data)
        {
            foreach (var line in Encoding.UTF8.GetString(data).TrimStart('\uFEFF').Split('\n'))
            {
                var text = line.TrimEnd('\r');
                if (text.Trim().Length == 0)
                {
                    continue;
                }
                if (m_Heads.Length == 0)
                {
                    m_Heads = text.Split('\t');
                }
                else
                {
                    m_Rows.Add(text.Split('\t'));
                }
            }
        }

        /// <summary>
        /// Data rows only, without the header line.
        /// </summary>
        public int GetRowCount()
        {
            return m_Rows.Count;
        }

        /// <summary>
        /// One code per file column, from the header names; -1 for a header not in the map.
        /// </summary>
        public int[] GetFieldIndex(Dictionary<string, int> fieldHeadIndex)
        {
            m_FieldIndex = new int[m_Heads.Length];
            for (int i = 0; i < m_Heads.Length; i++)
            {
                int code;
                m_FieldIndex[i] = fieldHeadIndex.TryGetValue(m_Heads[i].Trim(), out code) ? code : -1;
            }
            return m_FieldIndex;
        }

        /// <summary>
        /// The next mapped, non-empty column of the current row, or -1 at its end, which also moves
        /// on to the next row.
        /// </summary>
        public int MoreFieldOnRow()
        {
            if (m_Row >= m_Rows.Count)
            {
                return -1;
            }
            var row = m_Rows[m_Row];
            while (++m_Column < row.Length && m_Column < m_FieldIndex.Length)
            {
                if (m_FieldIndex[m_Column] >= 0 && row[m_Column].Length > 0)
                {
                    return m_Column;
                }
            }
            m_Row++;
            m_Column = -1;
            return -1;
        }

        public string ReadString()
        {
            return m_Rows[m_Row][m_Column];
        }

        public int ReadInt()
        {
            return int.Parse(ReadString(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "1" or "true" (any case) is true.
        /// </summary>
        public bool ReadBool()
        {
            return Helper.String2Bool(ReadString().Trim());
        }
    }
}
