// Stand-in for Silverlight's IsolatedStorageSettings: the application's key/value settings, kept in
// a file of the user's isolated store (written on every change and on Save).
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// Unlike Silverlight's class, which writes the store only on Save or when the application
    /// exits, this stub writes the whole file again on every indexer set, Add, Remove and Clear, so
    /// each change costs a full serialization.
    /// </summary>
    public sealed class IsolatedStorageSettings : IEnumerable<KeyValuePair<string, object>>
    {
        const string FileName = "__ApplicationSettings";
        static IsolatedStorageSettings applicationSettings;
        readonly Dictionary<string, object> values;

        IsolatedStorageSettings(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public static IsolatedStorageSettings ApplicationSettings
        {
            get { return applicationSettings ?? (applicationSettings = new IsolatedStorageSettings(Read())); }
        }

        public object this[string key]
        {
            get { return values[key]; }
            set
            {
                values[key] = value;
                Save();
            }
        }

        public ICollection Keys { get { return values.Keys; } }

        public ICollection Values { get { return values.Values; } }

        public int Count { get { return values.Count; } }

        public bool Contains(string key) { return values.ContainsKey(key); }

        public void Add(string key, object value)
        {
            values.Add(key, value);
            Save();
        }

        public bool Remove(string key)
        {
            bool removed = values.Remove(key);
            Save();
            return removed;
        }

        public void Clear()
        {
            values.Clear();
            Save();
        }

        public bool TryGetValue<T>(string key, out T value)
        {
            object o;
            if (values.TryGetValue(key, out o) && o is T)
            {
                value = (T)o;
                return true;
            }
            value = default(T);
            return false;
        }

        public void Save()
        {
            using (var store = IsolatedStorageFile.GetUserStoreForAssembly())
            using (var stream = store.CreateFile(FileName))
                new DataContractSerializer(typeof(Dictionary<string, object>)).WriteObject(stream, values);
        }

        static Dictionary<string, object> Read()
        {
            try
            {
                using (var store = IsolatedStorageFile.GetUserStoreForAssembly())
                {
                    if (!store.FileExists(FileName)) return new Dictionary<string, object>();
                    using (var stream = store.OpenFile(FileName, FileMode.Open))
                        return (Dictionary<string, object>)new DataContractSerializer(typeof(Dictionary<string, object>)).ReadObject(stream);
                }
            }
            catch (SerializationException)
            {
                return new Dictionary<string, object>();
            }
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() { return values.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return values.GetEnumerator(); }
    }
}
