using System;
using System.Collections.Generic;
using SourceIndexing.Interface;

namespace TalraDex.VSSourceIndexing.Indexer
{
    /// <summary>
    /// A value for each allowed argument; every value is written into the srcsrv stream, so none is
    /// null.
    /// </summary>
    internal class CommandArgs : ICommandArgs
    {
        private Dictionary<string, string> m_values = new Dictionary<string, string>();

        public CommandArgs(List<string> allowedArgs)
        {
            foreach (string arg in allowedArgs)
            {
                m_values[arg] = "";
            }
            // "_" marks a cache path that is not resolved yet, and the srcsrv command compares
            // CopyLocal with TRUE.
            m_values["CachePath"] = "_";
            m_values["CopyLocal"] = "FALSE";
        }

        public string this[string key]
        {
            get
            {
                checkKey(key);
                return m_values[key];
            }
            set
            {
                checkKey(key);
                m_values[key] = value;
            }
        }

        // A key the srcsrv stream has no variable for would be lost, so it is refused.
        private void checkKey(string key)
        {
            if (!m_values.ContainsKey(key))
            {
                throw new ArgumentException(string.Format("Unknown command argument \"{0}\"", key), "key");
            }
        }
    }
}
