using System;
using SourceIndexing.Interface;

namespace SourceIndexing.Indexer
{
    /// <summary>
    /// An indexer class found in a plugin DLL; each indexing run gets a new instance of it.
    /// </summary>
    public class Plugin
    {
        private Type m_type;
        private string m_name;

        public Plugin(Type type, string name)
        {
            m_type = type;
            m_name = name;
        }

        // Settings store this GUID to remember the chosen indexer.
        public Guid GUID
        {
            get { return m_type.GUID; }
        }

        public ISourceIndexer CreateInstance()
        {
            return (ISourceIndexer)Activator.CreateInstance(m_type);
        }

        // The version control list in the settings dialog shows the indexer's name.
        public override string ToString()
        {
            return m_name;
        }
    }
}
