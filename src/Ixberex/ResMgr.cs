using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    public interface IRes
    {
        Object asset { get; }
    }

    public delegate void ResLoadCallback(bool result, IRes res);

    public class ResMgr : TMonoSingleton<ResMgr>
    {
        public void InitResMgr()
        {
            Log.i("Init[ResMgr]");
        }
    }

    /// <summary>
    /// Loads named resources through Resources.Load and reports each to its callback; the result
    /// is false when nothing has that name. Loaders are pooled: Recycle2Cache returns one.
    /// </summary>
    public class ResLoader
    {
        private class Res : IRes
        {
            public Object asset { get; set; }
        }

        private static Stack<ResLoader> s_Pool = new Stack<ResLoader>();

        private List<KeyValuePair<string, ResLoadCallback>> m_WaitList = new List<KeyValuePair<string, ResLoadCallback>>();

        public static ResLoader Allocate(string name, object unknownNullArg = null)
        {
            return s_Pool.Count > 0 ? s_Pool.Pop() : new ResLoader();
        }

        public void Add2Load(string name, ResLoadCallback listener)
        {
            m_WaitList.Add(new KeyValuePair<string, ResLoadCallback>(name, listener));
        }

        /// <summary>
        /// Resources load at once here, so this finishes before it returns.
        /// </summary>
        public void LoadAsync()
        {
            LoadSync();
        }

        public void LoadSync()
        {
            var list = m_WaitList.ToArray();
            m_WaitList.Clear();
            foreach (var pair in list)
            {
                var asset = LoadSync(pair.Key);
                if (pair.Value != null)
                {
                    pair.Value(asset != null, new Res { asset = asset });
                }
            }
        }

        public Object LoadSync(string name)
        {
            return Resources.Load(name);
        }

        public void Recycle2Cache()
        {
            m_WaitList.Clear();
            s_Pool.Push(this);
        }
    }

    /// <summary>
    /// Keeps resources loaded for the whole run.
    /// </summary>
    public class ResHolder
    {
        private Dictionary<string, Object> m_Res = new Dictionary<string, Object>();

        public void AddRes(string name)
        {
            if (!m_Res.ContainsKey(name))
            {
                m_Res.Add(name, Resources.Load(name));
            }
        }
    }
}
