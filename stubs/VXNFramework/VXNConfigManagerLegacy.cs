// Stand-in replacement for the maker's VXNFramework (no registry serves it):
// keeps a [Serializable] settings object in a per-user binary file (BinaryFormatter).
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace VXNFramework.Apps
{
    public static class VXNConfigManagerLegacy
    {
        /// <summary>Reads the type's per-user settings file; throws when there is none or it is unreadable.</summary>
        public static object LoadBIN(Type type)
        {
            return Read(SettingsPath(type), type);
        }

        /// <summary>Reads the given file, or returns a new instance when the path is empty or the file missing.</summary>
        public static object LoadBIN(string path, Type type)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return Activator.CreateInstance(type);
            }
            return Read(path, type);
        }

        /// <summary>Writes the object to its type's per-user settings file, creating the folder.</summary>
        public static void SaveBIN(object settings)
        {
            string path = SettingsPath(settings.GetType());
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var buffer = new MemoryStream())
            {
                // Serialized in memory first, so a failure leaves the previous file whole.
                new BinaryFormatter().Serialize(buffer, settings);
                File.WriteAllBytes(path, buffer.ToArray());
            }
        }

        /// <summary>&lt;AppData&gt;/&lt;assembly name of the type&gt;/&lt;type name&gt;.bin</summary>
        private static string SettingsPath(Type type)
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(folder, type.Assembly.GetName().Name, type.Name + ".bin");
        }

        private static object Read(string path, Type type)
        {
            using (var stream = File.OpenRead(path))
            {
                object value = new BinaryFormatter().Deserialize(stream);
                if (!type.IsInstanceOfType(value))
                {
                    throw new InvalidDataException(path + " does not hold a " + type.FullName + ".");
                }
                return value;
            }
        }
    }
}
