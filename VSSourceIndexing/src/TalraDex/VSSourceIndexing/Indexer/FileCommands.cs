using System;
using System.Collections.Generic;
using SourceIndexing.Interface;

namespace TalraDex.VSSourceIndexing.Indexer
{
    /// <summary>
    /// The command arguments of each source file, by path.
    /// </summary>
    internal class FileCommands
    {
        // Paths are Windows paths, and srctool prints them as the PDB spells them, so case is
        // ignored.
        private Dictionary<string, ICommandArgs> m_commands = new Dictionary<string, ICommandArgs>(StringComparer.OrdinalIgnoreCase);

        public bool ContainsFile(string filePath)
        {
            return m_commands.ContainsKey(filePath);
        }

        public void Add(string filePath, ICommandArgs args)
        {
            m_commands.Add(filePath, args);
        }

        public bool TryGetCommandArgs(string filePath, out ICommandArgs args)
        {
            return m_commands.TryGetValue(filePath, out args);
        }

        public IEnumerable<KeyValuePair<string, ICommandArgs>> GetFileCommands()
        {
            return m_commands;
        }
    }
}
