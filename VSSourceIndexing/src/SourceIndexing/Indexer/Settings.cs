/*
 * Keeps the source-indexing settings of the open Visual Studio solution in the solution's Globals:
 * working copies, symbol files, local backup, symbol server and version-control credentials.
 * GetSettings hands out one shared instance and builds a new one whenever the solution's full name
 * differs from the cached name. The private constructor sets defaults, then init overwrites each
 * field whose SI_ variable exists. Callers edit the public fields and must call Save before their
 * changes reach the Globals.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

using EnvDTE;
using EnvDTE80;

namespace SourceIndexing.Indexer
{
    public class Settings
    {
        #region Settings values

        /// <summary>
        /// Save joins each list with ';' and init splits on ';', so a list round-trips only while
        /// no entry itself contains ';'.
        /// </summary>
        public List<string> WorkingCopies;
        public List<string> SymbolFiles;
        public bool UseLocalBackup;
        public string BackupLocation;
        public string SymbolServer;

        public bool VCSAuthRequired;
        public string VCSUser;
        public string VCSPass;
        public Guid VCSGuid;

        #endregion

        #region Constructors and methods

        /// <summary>
        /// Defaults are assigned before init, so any variable missing from the Globals leaves its
        /// field at the default; running init first would let these lines wipe the loaded values.
        /// </summary>
        private Settings()
        {
            VCSGuid = new Guid();
            WorkingCopies = new List<string>();
            SymbolFiles = new List<string>();

            UseLocalBackup = false;
            BackupLocation = "";
            SymbolServer = "";

            VCSAuthRequired = false;
            VCSPass = "";
            VCSUser = "";

            init();
        }

        public static Settings GetSettings()
        {
            // Another solution gets a fresh instance, which keeps no value from the old solution
            // that the new one lacks
            if (m_instance == null || Globals.DTE.Solution.FullName != m_solution)
            {
                m_instance = new Settings();
                m_solution = Globals.DTE.Solution.FullName;
            }
            return m_instance;
        }

        public void Save()
        {
            Solution sol = Globals.DTE.Solution;

            //Working copies
            StringBuilder builder = new StringBuilder();
            // The first flag puts ';' only between entries, e.g. ["C:\src","D:\lib"] becomes
            // "C:\src;D:\lib" with no trailing separator.
            bool first = true;
            foreach (string workingCopy in WorkingCopies)
            {
                if (!first)
                {
                    builder.Append(';');
                }
                builder.Append(workingCopy);
                first = false;
            }
            sol.Globals["SI_workingCopies"] = builder.ToString();

            //Symbol files
            builder.Length = 0;
            // The builder was emptied and is reused, so the symbol list does not carry the
            // working-copy text.
            first = true;
            foreach (string symbolFile in SymbolFiles)
            {
                if (!first)
                {
                    builder.Append(';');
                }
                builder.Append(symbolFile);
                first = false;
            }
            sol.Globals["SI_symbolFiles"] = builder.ToString();

            // Booleans are stored as the strings "true" and "false", which init compares exactly
            // against "true".
            sol.Globals["SI_useLocalBackup"] = UseLocalBackup ? "true" : "false";
            sol.Globals["SI_localBackupDir"] = BackupLocation;

            sol.Globals["SI_vcsAuthRequired"] = VCSAuthRequired ? "true" : "false";
            sol.Globals["SI_vcsUser"] = VCSUser;
            sol.Globals["SI_vcsPass"] = VCSPass;
            sol.Globals["SI_vcsGuid"] = VCSGuid.ToString();

            sol.Globals["SI_symbolServer"] = SymbolServer;

            //Persist all values but the password, which stays in memory only: the solution file is
            //shared and readable, and the credentials dialog asks for the password while it is empty
            sol.Globals.set_VariablePersists("SI_workingCopies", true);
            sol.Globals.set_VariablePersists("SI_symbolFiles", true);
            sol.Globals.set_VariablePersists("SI_useLocalBackup", true);
            sol.Globals.set_VariablePersists("SI_localBackupDir", true);
            sol.Globals.set_VariablePersists("SI_vcsAuthRequired", true);
            sol.Globals.set_VariablePersists("SI_vcsUser", true);
            sol.Globals.set_VariablePersists("SI_vcsPass", false);
            sol.Globals.set_VariablePersists("SI_vcsGuid", true);
            sol.Globals.set_VariablePersists("SI_symbolServer", true);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Only variables that get_VariableExists reports are read, so a solution without SI_ keys
        /// keeps every constructor default.
        /// </summary>
        private void init()
        {
            Solution sol = Globals.DTE.Solution;
            string val;

            // Working copies
            if (sol.Globals.get_VariableExists("SI_workingCopies"))
            {
                val = sol.Globals["SI_workingCopies"].ToString();
                WorkingCopies.Clear();

                // A value containing ';' is split into all its pieces, empty ones included, so
                // "a;;b" gives three entries. A value without ';' becomes one entry only if it is
                // non-empty, so "" loads as an empty list.
                if (val.IndexOf(';') != -1)
                {
                    WorkingCopies.AddRange(val.Split(';'));
                }
                else if (val.Length > 0)
                {
                    WorkingCopies.Add(val);
                }
            }

            // SymbolFiles
            if (sol.Globals.get_VariableExists("SI_symbolFiles"))
            {
                val = sol.Globals["SI_symbolFiles"].ToString();
                SymbolFiles.Clear();
                if (val.IndexOf(';') != -1){
                    SymbolFiles.AddRange(val.Split(';'));
                }
                else if (val.Length > 0)
                {
                    SymbolFiles.Add(val);
                }
            }

            if (sol.Globals.get_VariableExists("SI_useLocalBackup"))
            {
                // Equals compares the stored object with the string "true", so any other value,
                // "True" included, leaves the field false.
                UseLocalBackup = sol.Globals["SI_useLocalBackup"].Equals("true");
            }

            if (sol.Globals.get_VariableExists("SI_localBackupDir"))
            {
                BackupLocation = sol.Globals["SI_localBackupDir"].ToString();
            }

            if (sol.Globals.get_VariableExists("SI_vcsAuthRequired"))
            {
                VCSAuthRequired = sol.Globals["SI_vcsAuthRequired"].Equals("true");
            }

            if (sol.Globals.get_VariableExists("SI_vcsUser"))
            {
                VCSUser = sol.Globals["SI_vcsUser"].ToString();
            }

            if (sol.Globals.get_VariableExists("SI_vcsPass"))
            {
                // Save marks SI_vcsPass as not persisted, so a solution freshly loaded from disk
                // lacks it and VCSPass keeps its empty default.
                VCSPass = sol.Globals["SI_vcsPass"].ToString();
            }

            if (sol.Globals.get_VariableExists("SI_vcsGuid"))
            {
                // The Guid constructor throws FormatException on text that is not a valid GUID,
                // and that exception propagates out of the constructor and GetSettings.
                VCSGuid = new Guid(sol.Globals["SI_vcsGuid"].ToString());
            }
            if (sol.Globals.get_VariableExists("SI_symbolServer"))
            {
                SymbolServer = sol.Globals["SI_symbolServer"].ToString();
            }
        }

        #endregion

        #region singleton

        /// <summary>
        /// Cache for GetSettings; m_solution holds the solution FullName that m_instance was built
        /// for.
        /// </summary>
        private static Settings m_instance = null;
        private static String m_solution = null;

        #endregion
    }
}
