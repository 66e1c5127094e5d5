// Stand-in for Windows Phone's IsolatedStorageSettings: each value is kept with its type in a file of the user's isolated store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace System.IO.IsolatedStorage
{
    public class IsolatedStorageSettings
    {
        private const string FileName = "__ApplicationSettings";

        private Dictionary<string, string[]> values = new Dictionary<string, string[]>();

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                // Each get reads the file into a new instance, where the phone returns one shared
                // instance.
                IsolatedStorageSettings settings = new IsolatedStorageSettings();
                using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    if (store.FileExists(FileName))
                    {
                        using (StreamReader reader = new StreamReader(store.OpenFile(FileName, FileMode.Open)))
                        {
                            settings.values = JsonSerializer.Deserialize<Dictionary<string, string[]>>(reader.ReadToEnd());
                        }
                    }
                }
                return settings;
            }
        }

        public bool Contains(string key)
        {
            return this.values.ContainsKey(key);
        }

        public object this[string key]
        {
            get { return JsonSerializer.Deserialize(this.values[key][1], Type.GetType(this.values[key][0])); }
            set
            {
                // Each set rewrites the file at once, where the phone saves only on Save or when
                // the app closes.
                this.values[key] = new string[] { value.GetType().AssemblyQualifiedName, JsonSerializer.Serialize(value, value.GetType()) };
                using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
                using (StreamWriter writer = new StreamWriter(store.CreateFile(FileName)))
                {
                    writer.Write(JsonSerializer.Serialize(this.values));
                }
            }
        }
    }
}
