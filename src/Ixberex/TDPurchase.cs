using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// One product of the "purchase" table. A paid purchase adds ItemNum gold and, when the row
    /// names one, calls the static service method ServiceClass.ServiceMethod.
    /// </summary>
    public class TDPurchase
    {
        private string m_Id;
        private EInt m_ItemNum = 0;
        private string m_Price;
        private EInt m_State = 0;
        private string m_ServiceClass;
        private string m_ServiceMethod;

        public string id { get { return m_Id; } }
        public int itemNum { get { return m_ItemNum; } }
        /// <summary>
        /// The table's price text, shown when the store gives no local price.
        /// </summary>
        public string price { get { return m_Price; } }
        /// <summary>
        /// The store's price in the local currency; the billing store gives none, so it stays empty.
        /// </summary>
        public string localPriceString { get; }
        public string serviceClass { get { return m_ServiceClass; } }
        public string serviceMethod { get { return m_ServiceMethod; } }

        public PurchaseState GetPurchaseState()
        {
            return (PurchaseState)(int)m_State;
        }

        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int _readFieldCount = 0;
            while (true)
            {
                _readFieldCount = dataR.MoreFieldOnRow();
                if (_readFieldCount == -1)
                {
                    break;
                }
                switch (filedIndex[_readFieldCount])
                {
                    case 0:
                    {
                        m_Id = dataR.ReadString();
                    }
                    break;
                    case 1:
                    {
                        m_ItemNum = dataR.ReadInt();
                    }
                    break;
                    case 2:
                    {
                        m_Price = dataR.ReadString();
                    }
                    break;
                    case 3:
                    {
                        m_State = dataR.ReadInt();
                    }
                    break;
                    case 4:
                    {
                        m_ServiceClass = dataR.ReadString();
                    }
                    break;
                    case 5:
                    {
                        m_ServiceMethod = dataR.ReadString();
                    }
                    break;
                }
            }
        }

        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> fieldIndex = new Dictionary<string, int>(6);
            fieldIndex.Add("Id", 0);
            fieldIndex.Add("ItemNum", 1);
            fieldIndex.Add("Price", 2);
            fieldIndex.Add("State", 3);
            fieldIndex.Add("ServiceClass", 4);
            fieldIndex.Add("ServiceMethod", 5);
            return fieldIndex;
        }
    }
}
