/*
 * Holds the connection, window and folder settings, and reads and writes them as XML under the
 * roaming application data folder. Load replaces Data wholesale, Save writes it back, and Copy
 * gives an independent object for a dialog to edit.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace PC_Link
{
    /// <summary>
    /// The program's settings, kept as Setting.xml in the user's application data folder.
    /// </summary>
    public class SettingData
    {
        [Serializable]
        public class SettingValues
        {
            public int ComPort = 1;
            public int BaudRate = 9600;
            public int DuplexControl = 0;
            public int TerminalNo = 1;
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
            public string SdDrive = "";
            public string AccountName = "";
            public string CustomerName = "";
            /// <summary>
            /// XmlSerializer builds the object with these initializers first, so an element missing
            /// from Setting.xml keeps its default here.
            /// </summary>
            public string DataFolder = Env.GetDefaultUserFolder();

            public SettingValues Copy()
            {
                // The clone is shallow, but every field is an int or an immutable string, so the
                // copy shares nothing that can change.
                return (SettingValues)MemberwiseClone();
            }
        }

        public SettingValues Data = new SettingValues();

        public string DataFolder
        {
            get { return Data.DataFolder; }
            set { Data.DataFolder = value; }
        }

        private static string FilePath
        {
            get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PC_Link"), "Setting.xml"); }
        }

        /// <summary>
        /// Reads the saved settings; false when none were saved yet, the defaults staying.
        /// </summary>
        public bool Load()
        {
            if (!File.Exists(FilePath))
            {
                return false;
            }
            using (FileStream stream = File.OpenRead(FilePath))
            {
                // Malformed XML makes Deserialize throw InvalidOperationException out of Load, and
                // Data is then left as it was.
                Data = (SettingValues)new XmlSerializer(typeof(SettingValues)).Deserialize(stream);
            }
            return true;
        }

        public void Save()
        {
            // File.Create does not make missing folders, so the PC_Link folder is created first;
            // nothing happens if it already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            // File.Create truncates an existing Setting.xml before the new XML is written.
            using (FileStream stream = File.Create(FilePath))
            {
                new XmlSerializer(typeof(SettingValues)).Serialize(stream, Data);
            }
        }

        public SettingData Copy()
        {
            SettingData copy = new SettingData();
            // Both the wrapper and its values are new, so edits to the copy never reach this
            // object.
            copy.Data = Data.Copy();
            return copy;
        }
    }
}
