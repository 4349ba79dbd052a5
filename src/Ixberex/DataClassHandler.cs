using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// One dirty flag shared by every object of one save file; the auto-save clears it.
    /// </summary>
    public class DataDirtyRecorder
    {
        public bool isDirty { get; set; }
    }

    /// <summary>
    /// Base of every saved object: SetDataDirty marks the recorder given to SetDirtyRecorder.
    /// </summary>
    public class DataDirtyHandler
    {
        protected DataDirtyRecorder m_DirtyRecorder;

        internal DataDirtyRecorder dirtyRecorder
        {
            get { return m_DirtyRecorder; }
        }

        public void SetDirtyRecorder(DataDirtyRecorder recorder)
        {
            m_DirtyRecorder = recorder;
        }

        public void SetDataDirty()
        {
            if (m_DirtyRecorder != null)
            {
                m_DirtyRecorder.isDirty = true;
            }
        }
    }

    /// <summary>
    /// Root of a save file. OnDataLoadFinish runs after a load and after InitWithEmptyData.
    /// </summary>
    public abstract class IDataClass : DataDirtyHandler
    {
        public virtual void InitWithEmptyData()
        {
        }

        public virtual void OnDataLoadFinish()
        {
        }
    }

    /// <summary>
    /// Loads and saves one IDataClass as &lt;persistentDataPath&gt;/&lt;type name&gt;.json. Public fields and
    /// public get/set properties are saved. With auto-save on, the data is written at the end of
    /// any frame its recorder is dirty, and when the app pauses or quits.
    /// </summary>
    public class DataClassHandler<T> where T : IDataClass, new()
    {
        private static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true };

        protected static T m_Data;

        public static T data
        {
            get { return m_Data; }
        }

        private static string filePath
        {
            get { return Path.Combine(Application.persistentDataPath, typeof(T).Name + ".json"); }
        }

        protected void Load()
        {
            if (File.Exists(filePath))
            {
                m_Data = JsonSerializer.Deserialize<T>(File.ReadAllText(filePath), s_Options);
            }
            else
            {
                m_Data = new T();
                m_Data.InitWithEmptyData();
            }
            m_Data.OnDataLoadFinish();
        }

        protected void EnableAutoSave()
        {
            DataAutoSaver.Add(SaveIfDirty);
        }

        /// <summary>
        /// Replaces the data with a new empty one and saves it.
        /// </summary>
        public void ResetAsNew()
        {
            m_Data = new T();
            m_Data.InitWithEmptyData();
            m_Data.OnDataLoadFinish();
            Save();
        }

        public static void Save()
        {
            if (m_Data.dirtyRecorder != null)
            {
                m_Data.dirtyRecorder.isDirty = false;
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(filePath, JsonSerializer.Serialize(m_Data, s_Options));
        }

        private static void SaveIfDirty()
        {
            if (m_Data != null && m_Data.dirtyRecorder != null && m_Data.dirtyRecorder.isDirty)
            {
                Save();
            }
        }
    }

    /// <summary>
    /// Hidden object that runs the auto-save checks of the data handlers.
    /// </summary>
    internal class DataAutoSaver : MonoBehaviour
    {
        private static List<Action> s_Checks = new List<Action>();
        private static DataAutoSaver s_Saver;

        public static void Add(Action check)
        {
            if (s_Saver == null)
            {
                var go = new GameObject("[DataAutoSaver]");
                DontDestroyOnLoad(go);
                s_Saver = go.AddComponent<DataAutoSaver>();
            }
            if (!s_Checks.Contains(check))
            {
                s_Checks.Add(check);
            }
        }

        private static void SaveAll()
        {
            foreach (var check in s_Checks)
            {
                check();
            }
        }

        private void LateUpdate()
        {
            SaveAll();
        }

        private void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                SaveAll();
            }
        }

        private void OnApplicationQuit()
        {
            SaveAll();
        }
    }
}
