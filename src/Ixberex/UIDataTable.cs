using System;
using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// Registry of the panel and page views by ui id (the int value of any id enum).
    /// </summary>
    public static class UIDataTable
    {
        private static readonly Dictionary<int, PageData> s_Datas = new Dictionary<int, PageData>();

        /// <summary>
        /// Asset bundle mode for the panels registered next. No bundles ship, so views load from
        /// Resources in both modes.
        /// </summary>
        public static void SetABMode(bool mode)
        {
        }

        /// <summary>
        /// unknownNullArg is null at every call in src; its meaning is unknown and it is ignored.
        /// </summary>
        public static void AddPanelData<T>(T uiID, object unknownNullArg, string path, bool isSingleton, int sortLayer)
        {
            s_Datas[Convert.ToInt32(uiID)] = new PanelData(string.Format(PanelData.PREFIX_PATH, path), isSingleton, sortLayer);
        }

        /// <summary>
        /// unknownNullArg is null at every call in src; its meaning is unknown and it is ignored.
        /// </summary>
        public static void AddPageData<T>(T uiID, object unknownNullArg, string path)
        {
            s_Datas[Convert.ToInt32(uiID)] = new PageData(string.Format(PageData.PREFIX_PATH, path));
        }

        /// <summary>
        /// Null when the id is not registered.
        /// </summary>
        public static PageData GetData(int uiID)
        {
            PageData data;
            s_Datas.TryGetValue(uiID, out data);
            return data;
        }
    }
}
