/*
 * Saves and loads a Structure as a binary-serialized file, and keeps a semicolon-separated list of
 * recently used paths in the settings service. Load and a successful Save both call SetFirst,
 * which rebuilds that list from LoadLast, so paths whose files no longer exist drop out on each
 * update. Load limits the types it reads through ModelBinder and lets exceptions reach the caller,
 * while Save catches them and keeps the text for GetError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using TP_Common.Tools;
using TP_Models.Structural;
using TP_Services.UI;

namespace TP_Services.Files
{
    public class SaveLoadService : ISaveLoadService
    {
        /// <summary>
        /// Error text from the latest Save; it is empty when that Save succeeded or when none has
        /// run.
        /// </summary>
        private string m_Error;
        private ISettingsService _setSvc;

        public SaveLoadService(ISettingsService setSvc)
        {
            _setSvc = setSvc;
            m_Error = string.Empty;
        }

        #region Private Methods

        /// <summary>
        ///     Adds a FullPath to Settings file for Last Files navigation.
        /// </summary>
        /// <param name="FullPath">Full Path to add.</param>
        private void SetFirst(string FullPath)
        {
            // LoadLast already skips files that no longer exist, so the rebuilt list keeps only
            // existing paths.
            List<string> LoadedArray = LoadLast(false);
            List<string> MyArray = new List<string>(5);
            // The given path always goes first; for example, stored "a;b;c" with path "b" gives
            // "b;a;c".
            MyArray.Add(FullPath);

            if (LoadedArray != null || LoadedArray.Count > 0)
            {
                if (LoadedArray.FindIndex(file => file.Equals(FullPath)) > -1)
                {
                    for (int i = 0; i < LoadedArray.Count; i++)
                    {
                        // Leaves out the old copy of FullPath so it appears once, and takes
                        // entries from the first four positions only.
                        if (i + 1 < 5 && !LoadedArray[i].Equals(FullPath))
                            MyArray.Add(LoadedArray[i]);
                    }
                }
                else
                {
                    for (int i = 0; i < LoadedArray.Count && i <= 4; i++)
                        MyArray.Add(LoadedArray[i]);
                }
            }

            _setSvc.SetLastFiles(string.Join(";", MyArray.ToArray()));
        }

        #endregion

        /// <summary>
        ///     Lets a project file name only the model's own types and the values and lists that they hold.
        /// </summary>
        private sealed class ModelBinder : SerializationBinder
        {
            /// <summary>
            /// Every type named in the stream passes through here; any type IsModelType refuses
            /// stops deserialization with a SerializationException.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsModelType(type))
                    throw new SerializationException("Not a project file type: " + typeName);
                return type;
            }

            private static bool IsModelType(Type type)
            {
                // Arrays and List<T> are accepted by recursing into their element type, so
                // List<string> or an array of model types passes, while other generic types are
                // refused.
                if (type.IsArray) return IsModelType(type.GetElementType());
                if (type.IsGenericType)
                    return type.GetGenericTypeDefinition() == typeof(List<>) && IsModelType(type.GetGenericArguments()[0]);
                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type.Assembly == typeof(Structure).Assembly;
            }
        }

        public Structure Load(string FullPath)
        {
            Structure m_Model = null;
            using (FileStream FS = new FileStream(FullPath, FileMode.Open, FileAccess.Read))
            {
                BinaryFormatter BF = new BinaryFormatter();
                BF.Binder = new ModelBinder();
                // The binder only checks each type as it is read; a file whose root is another
                // allowed type still fails at this cast with InvalidCastException.
                m_Model = (Structure)BF.Deserialize(FS);
            }

            // Runs only after deserializing succeeds, so a failed load leaves the recent list
            // unchanged.
            SetFirst(FullPath);
            return m_Model;
        }

        public List<string> LoadLast(bool OnlyNames = false)
        {
            try
            {
                List<string> Names = new List<string>();
                if (string.IsNullOrEmpty(_setSvc.GetLastFiles()))
                    return new List<string>();

                List<string> lastFiles = _setSvc.GetLastFiles().Split(';').ToList();

                for (int i = 0; i < lastFiles.Count; i++)
                {
                    if (File.Exists(lastFiles[i]))
                    {
                        // With OnlyNames the directory is stripped; otherwise the path is kept as
                        // stored.
                        if (OnlyNames) Names.Add(Path.GetFileName(lastFiles[i]));
                        else Names.Add(lastFiles[i]);
                    }
                }
                return Names;
            }
            catch { return new List<string>(); }
        }

        public bool Save(Structure Model, string FullPath)
        {
            try
            {
                // Cleared first so that GetError reflects only this call.
                m_Error = string.Empty;
                // FileMode.Create truncates an existing file at this path.
                using (FileStream FS = new FileStream(FullPath.Trim(), FileMode.Create))
                {
                    BinaryFormatter BF = new BinaryFormatter();
                    BF.Serialize(FS, Model);
                    FS.Flush();
                }

                SetFirst(FullPath);
                return true;
            }
            catch (System.Exception ex)
            {
                m_Error = Errors.GetError(ex, true, false);
                return false;
            }
        }

        public string GetError()
        {
            // Load failures never set this; they reach the caller as exceptions.
            return m_Error;
        }
    }
}
