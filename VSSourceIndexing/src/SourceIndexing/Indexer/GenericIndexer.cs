/*
 * Adds source-server information to PDB files by driving a version-control plugin (ISourceIndexer)
 * and the srctool, pdbstr and symstore tools from the modules folder. The constructor makes this
 * object the plugin's host, so the plugin can report files back through AddFile and
 * CreateCommandArgs while IndexWorkingCopy and IndexSolutionFiles run. Each reported file's
 * argument set is kept by path in one FileCommands table, and the first report for a path wins.
 * UpdatePDB must run after those calls: it lists the sources a PDB references, writes a srcsrv
 * stream for those found in the table and embeds it with pdbstr. StorePDBFiles then publishes the
 * files to the symbol server.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using SourceIndexing.Interface;
using System.IO;
using EnvDTE;
using System.Windows.Forms;
using EnvDTE80;
using TalraDex.VSSourceIndexing.Indexer;
using Process = System.Diagnostics.Process;
using Debugger = System.Diagnostics.Debugger;

namespace SourceIndexing.Indexer
{
    internal class GenericIndexer : IIndexerHost
    {
        private ISourceIndexer m_indexer;
        private FileCommands m_fileCommands;
        /// <summary>
        /// Argument names in a fixed order: FilePath, Revision, CopyLocal, CachePath, then the
        /// plugin's own. UpdatePDB maps position n to %varn% and writes each file's values in this
        /// same order, so FilePath is var1, CachePath is var4 and the first plugin argument is
        /// var5.
        /// </summary>
        private List<string> m_allowedArgs;
        /// <summary>
        /// Files switched to the local-backup path, with their last-write times in seconds since
        /// the Unix epoch; entries are added in AddFile.
        /// </summary>
        private List<LocalFile> m_localFiles;
        /// <summary>
        /// Set once credentials have been handed to the plugin, so setUserInfo prompts at most once
        /// per instance.
        /// </summary>
        private bool m_credentialsSet;
        /// <summary>
        /// Serializes AddFile's check-then-add on the file table.
        /// </summary>
        private readonly object m_sync = new object();


        public GenericIndexer(ISourceIndexer indexer)
        {
            m_indexer = indexer;
            m_credentialsSet = false;

            m_allowedArgs = new List<string>();
            m_allowedArgs.Add("FilePath");
            m_allowedArgs.Add("Revision");
            m_allowedArgs.Add("CopyLocal");
            m_allowedArgs.Add("CachePath");
            m_allowedArgs.AddRange(m_indexer.GetCommandArgs());

            m_fileCommands = new FileCommands();
            m_localFiles = new List<LocalFile>();
            // Giving the plugin this host lets it call AddFile, CreateCommandArgs and OutputInfo
            // during indexing.
            indexer.Host = this;
        }


        public void IndexWorkingCopy(string path)
        {
            // Credentials are set before the plugin touches the repository.
            setUserInfo();

            // A missing folder is skipped without a message, but setCachePath still runs.
            if (Directory.Exists(path))
            {
                Globals.WriteString(string.Format("Indexing working copy \"{0}\"\r\n", path));
                m_indexer.IndexFolder(path, true);
            }
            // Resolves CachePath for files reported with the placeholder "_"; this reads the open
            // solution's path from Globals.DTE.
            setCachePath();
        }


        public void IndexSolutionFiles()
        {
            // Throws up front, since project enumeration and setCachePath both need the DTE.
            if (Globals.DTE == null)
            {
                throw new InvalidOperationException("DTE object not set");
            }

            Globals.WriteString("Indexing additional solution files\r\n");

            setUserInfo();

            // Only top-level projects are walked here; checkProjectItem recurses into nested
            // items.
            foreach (Project project in Globals.DTE.Solution.Projects)
            {
                foreach (ProjectItem item in project.ProjectItems)
                {
                    checkProjectItem(item);
                }
            }
            setCachePath();
        }


        public void AddFile(string FilePath, FileStatus Status, ICommandArgs Args)
        {
            lock (m_sync)
            {
                // A path already reported keeps its first argument set; later reports for it are
                // dropped.
                if (!m_fileCommands.ContainsFile(FilePath))
                {
                    Settings settings = Settings.GetSettings();

                    // Files not checked in are switched to the copy path when local backup is on:
                    // CopyLocal TRUE and Revision set to the file's last-write time in whole
                    // seconds since the Unix epoch (UTC).
                    if (Status != FileStatus.CheckedIn && settings.UseLocalBackup)
                    {
                        FileInfo sourceFi = new FileInfo(FilePath);
                        LocalFile localFile = new LocalFile();
                        // Example: a file last written one day after the epoch gives 86400, and
                        // that number becomes the Revision folder under the backup location.
                        localFile.Timestamp = (int)(sourceFi.LastWriteTimeUtc - new DateTime(1970, 1, 1)).TotalSeconds;
                        localFile.FilePath = FilePath;
                        m_localFiles.Add(localFile);
                        Args["CopyLocal"] = "TRUE";
                        Args["FilePath"] = FilePath;
                        Args["Revision"] = localFile.Timestamp.ToString();
                    }
                    m_fileCommands.Add(FilePath, Args);
                }
            }
        }


        public void UpdatePDB(string pdbFile)
        {
            if (!File.Exists(pdbFile))
            {
                Globals.WriteString(string.Format("\"{0}\" does not exist\r\n", pdbFile));
                return;
            }

            // The extension test ignores case, so .PDB also passes.
            if (!Path.GetExtension(pdbFile).Equals(".pdb", StringComparison.CurrentCultureIgnoreCase))
            {
                Globals.WriteString(string.Format("\"{0}\" is not a symbol file, skipping.\r\n", pdbFile));
                return;
            }

            // The stream is built in a temp file because pdbstr reads it from the file given with
            // -i.
            string srcsrvFile = Path.GetTempFileName();
            FileStream fstream = new FileStream(srcsrvFile, FileMode.Create);
            StreamWriter writer = new StreamWriter(fstream);
            Settings settings = Settings.GetSettings();

            Globals.WriteString(string.Format("Indexing PDB \"{0}\"\r\n", pdbFile));
            bool success = true;
            try
            {
                writer.WriteLine("SRCSRV: ini ------------------------------------------------");
                writer.WriteLine("VERSION=1");
                writer.WriteLine("INDEXVERSION=2");
                writer.WriteLine(string.Format("VERCTRL={0}", m_indexer.Name));
                writer.WriteLine(string.Format("DATETIME={0}", DateTime.Now.ToString("ddd, dd MMMM yyyy HH:mm")));


                writer.WriteLine("SRCSRV: variables ------------------------------------------");
                int i = 1;
                // Declares each argument name as %varN% in m_allowedArgs order, e.g.
                // FilePath=%var1%, Revision=%var2%, CopyLocal=%var3%, CachePath=%var4%.
                foreach (string arg in m_allowedArgs)
                {
                    writer.WriteLine(string.Format("{0}=%var{1}%", arg, i));
                    i++;
                }
                // The extract target is the debugger's target folder plus CachePath, Revision and
                // the file name part of FilePath, the same layout localBackup uses under the
                // backup location.
                writer.WriteLine(@"SRCSRVTRG=%targ%\%CachePath%\%Revision%\%fnfile%(%FilePath%)");
                string extractCommand = m_indexer.GetExtractCommand();
                // When CopyLocal is TRUE the file is copied from the backup location with xcopy,
                // the piped F answering xcopy's file-or-directory prompt; otherwise the plugin's
                // extract command runs.
                writer.WriteLine(string.Format(@"SRCSRVCMD=cmd /c ""IF %CopyLocal%==TRUE (ECHO F|xcopy ""{0}\%CachePath%\%Revision%\%fnfile%(%FilePath%)"" %SRCSRVTRG% /Q /Y /Z) ELSE ({1})""", settings.BackupLocation, extractCommand));
               
                
                writer.WriteLine("SRCSRV: source files ---------------------------------------");
                Process srctool = new Process();
                srctool.StartInfo.FileName = Globals.ModulesFolder + @"\srctool.exe";
                // -r makes srctool list the source file paths the PDB references, one per line.
                srctool.StartInfo.Arguments = string.Format("\"{0}\" -r", pdbFile);
                srctool.StartInfo.RedirectStandardOutput = true;
                srctool.StartInfo.UseShellExecute = false;
                srctool.StartInfo.CreateNoWindow = true;
                srctool.Start();
                
                // Output is read to its end before WaitForExit, so the pipe cannot fill and stall
                // srctool.
                while (!srctool.StandardOutput.EndOfStream)
                {
                    string line = srctool.StandardOutput.ReadLine();

                    if (line.Length == 0)
                    {
                        continue;
                    }

                    ICommandArgs commandArgs;

                    // Sources with no entry in the table are left out of the stream, so the
                    // debugger cannot fetch them through source server.
                    if (m_fileCommands.TryGetCommandArgs(line, out commandArgs))
                    {
                        // Backups are made only for files that actually appear in a PDB, at the
                        // moment they are written into its stream.
                        if (commandArgs["CopyLocal"].Equals("TRUE") && settings.UseLocalBackup)
                        {
                            localBackup(line, commandArgs);
                        }

                        // Writes one line per file: the values in m_allowedArgs order joined by
                        // '*', matching the %varN% numbering above.
                        bool first = true;
                        foreach (string arg in m_allowedArgs)
                        {
                            if (!first)
                            {
                                writer.Write("*");
                            }
                            writer.Write(commandArgs[arg]);
                            first = false;
                        }
                        writer.Write(Environment.NewLine);
                    }


                }
                srctool.WaitForExit();
            
                writer.WriteLine("SRCSRV: end ------------------------------------------------");

            }
            catch (IOException ex)
            {
                // Only I/O errors are caught; they mark the run failed so pdbstr is skipped.
                Globals.WriteString(string.Format("Error: {0}\r\n", ex.Message));
                success = false;
            }
            finally
            {
                // Closing the writer flushes it and closes the file stream, which has to happen
                // before pdbstr reads the file.
                writer.Close();
            }

            if (success)
            {
                Process pdbstr = new Process();
                pdbstr.StartInfo.FileName = Globals.ModulesFolder + @"\pdbstr.exe";
                // -w writes the temp file's contents into the PDB as the stream named srcsrv.
                pdbstr.StartInfo.Arguments = string.Format("-w -p:\"{0}\" -s:srcsrv -i:\"{1}\"", pdbFile, srcsrvFile);
                pdbstr.StartInfo.UseShellExecute = false;
                pdbstr.StartInfo.CreateNoWindow = true;
                pdbstr.Start();
                pdbstr.WaitForExit();
                // A nonzero exit code from pdbstr counts as failure.
                success = pdbstr.ExitCode == 0;
            }

            if (success)
            {
                Globals.WriteString(string.Format("\"{0}\" successfully indexed!\r\n", pdbFile));
            }
            else
            {
                Globals.WriteString(string.Format("Writing PDB \"{0}\" failed\r\n", pdbFile));
            }

            // The temp file is removed whether writing the PDB worked or not.
            if (File.Exists(srcsrvFile))
            {
                File.Delete(srcsrvFile);
            }
        }


        public void StorePDBFiles(List<string> files, string ProductName, string Version, string Comment)
        {
            // Create temp folder
            // A GUID-named folder keeps concurrent runs apart; symstore then adds every file in
            // it.
            string new_folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("B"));
            System.IO.Directory.CreateDirectory(new_folder);

            // Copy PDB and DLLs to temp folder
            try
            {
                foreach (string file in files)
                {
                    if (System.IO.File.Exists(file))
                    {
                        // Files with the same name overwrite nothing; a second one makes File.Copy
                        // throw, and the temp folder is deleted before the error goes on.
                        System.IO.File.Copy(file, System.IO.Path.Combine(new_folder, System.IO.Path.GetFileName(file)));
                    }
                }
            }
            catch
            {
                // The partly filled folder is removed before the exception goes on to the caller.
                System.IO.Directory.Delete(new_folder, true);
                throw;
            }

            // Get symbol server location
            Settings settings = Settings.GetSettings();


            // Run symstore to store the PDB in the symbol server
            Process symstore = new Process();
            symstore.StartInfo.CreateNoWindow = true;
            symstore.StartInfo.UseShellExecute = false;
            symstore.StartInfo.RedirectStandardOutput = true;
            symstore.StartInfo.RedirectStandardError = true;
            symstore.StartInfo.FileName = Globals.ModulesFolder + @"\symstore.exe";

            // Every user-supplied value is escaped for use inside its quotes; the GUID folder path
            // is passed as it is.
            symstore.StartInfo.Arguments = string.Format("add /f \"{0}\\*.*\" /s \"{1}\" /t \"{2}\" /v \"{3}\" /c \"{4}\"", 
                new_folder, escapeArg(settings.SymbolServer), escapeArg(ProductName), escapeArg(Version), escapeArg(Comment));

            symstore.Start();
            // Standard output is drained as it comes and standard error read to its end before the
            // wait, so that neither pipe fills and blocks symstore.
            symstore.BeginOutputReadLine();
            string message = symstore.StandardError.ReadToEnd();
            symstore.WaitForExit();

            // On failure the standard-error text from symstore is shown; standard output is read
            // but not kept.
            if (symstore.ExitCode != 0)
            {
                Globals.WriteString("Error: Unable to store PDB files\r\n");
                Globals.WriteString(message);
                Globals.WriteString("\r\n");
            }
            else
            {
                Globals.WriteString("PDB files successfully stored\r\n");
            }

            // Delete temp folder
            System.IO.Directory.Delete(new_folder, true);
        }


        // Escapes a value for use inside a quoted command line argument
        private static string escapeArg(string value)
        {
            // Null becomes an empty string, giving an empty quoted argument.
            if (value == null)
            {
                return string.Empty;
            }

            // Follows the Windows command-line parsing rules: a run of backslashes stays as is
            // unless a quote follows, in which case it is doubled and one more is added to escape
            // the quote. Example: a\"b (one backslash, then the quote) becomes a\\\"b (three
            // backslashes, then the quote).
            StringBuilder sb = new StringBuilder();
            int backslashes = 0;
            foreach (char ch in value)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (ch == '"')
                {
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    sb.Append('\\', backslashes);
                }
                backslashes = 0;
                sb.Append(ch);
            }
            // Trailing backslashes are doubled so they don't escape the closing quote the caller
            // adds: C:\sym\ becomes C:\sym\\.
            sb.Append('\\', backslashes * 2);
            return sb.ToString();
        }


        private void localBackup(string file, ICommandArgs commandArgs)
        {
            Settings settings = Settings.GetSettings();
           
            // Does nothing unless backup is on and a location is set.
            if (!settings.UseLocalBackup || settings.BackupLocation.Length == 0)
            {
                return;
            }

            if (commandArgs["CopyLocal"].Equals("TRUE"))
            {
                Globals.WriteString(string.Format("Creating backup of file {0}\r\n", file));
                FileInfo fi = new FileInfo (file);
                // Builds BackupLocation\CachePath\Revision\name, the path the SRCSRVCMD xcopy
                // reads from; CachePath must already have been resolved by setCachePath.
                string subFolder = string.Format("{0}\\{1}\\{2}", settings.BackupLocation, commandArgs["CachePath"], commandArgs["Revision"]);
                string fullPath = string.Format("{0}\\{1}", subFolder, fi.Name);

                // An existing copy is kept, so a file with the same timestamp listed by several
                // PDBs is copied once.
                if (!File.Exists(fullPath))
                {
                    if (!Directory.Exists(subFolder))
                    {
                        Directory.CreateDirectory(subFolder);
                    }
                    File.Copy(fi.FullName, fullPath);
                }
            }
        }


        public ICommandArgs CreateCommandArgs()
        {
            // Built from m_allowedArgs, so it carries the four fixed names and the plugin's own.
            return new CommandArgs(m_allowedArgs);
        }


        public void OutputInfo(string text)
        {
            // Plugin messages are prefixed with the plugin's name.
            Globals.WriteString(string.Format("[{0}] {1}\r\n", m_indexer.Name, text));
        }


        private void setCachePath()
        {
            foreach (KeyValuePair<string, ICommandArgs> pair in m_fileCommands.GetFileCommands())
            {
                // Only entries still holding the "_" placeholder are resolved, so the calls after
                // each indexing step leave earlier results alone.
                if (pair.Value["CachePath"].Equals("_"))
                {
                    FileInfo fi = new FileInfo(pair.Key);
                    FileInfo solution = new FileInfo(Globals.DTE.Solution.FullName);
                    // The anchor is the folder above the solution's folder: with
                    // C:\work\app\app.sln it is C:\work, and C:\work\app\src\a.cs gets CachePath
                    // app\src.
                    string top = solution.Directory.Parent.FullName;
                    if (fi.FullName.StartsWith(top))
                    {
                        pair.Value["CachePath"] = fi.DirectoryName.Substring(top.Length).TrimStart(Path.DirectorySeparatorChar);
                    }
                    else
                    {
                        // Outside that tree the drive is folded into the name: D:\lib\x.cs gives
                        // D_ plus lib, so D_lib.
                        string root = fi.Directory.Root.FullName.Replace(":\\", "_");
                        string subPath = fi.DirectoryName.Substring(fi.Directory.Root.FullName.Length);
                        pair.Value["CachePath"] = root + subPath;
                    }

                    // A file directly in the anchor folder leaves an empty path, which becomes
                    // "root".
                    if (pair.Value["CachePath"].Length == 0)
                    {
                        // Without a debugger attached, Break would report the process as crashed
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                        pair.Value["CachePath"] = "root";
                    }
                }
            }
        }


        private void checkProjectItem(ProjectItem item)
        {
            // Only physical files are indexed; other item kinds are only walked for their
            // children.
            if (item.Kind == EnvDTE.Constants.vsProjectItemKindPhysicalFile)
            {
                string path = item.get_FileNames(0);
                
                // Files already reported, e.g. from a working copy, are skipped, so the plugin is
                // queried once per path.
                if (File.Exists(path) && !m_fileCommands.ContainsFile(path))
                {
                    ICommandArgs cmdArgs = new CommandArgs(m_allowedArgs);
                    // The plugin fills cmdArgs and returns the file's status, which AddFile uses
                    // to choose the local-backup path.
                    FileStatus status = m_indexer.GetFileInfo(path, ref cmdArgs);

                    AddFile(path, status, cmdArgs);
                }
            }

            if (item.ProjectItems != null)
            {
                foreach (ProjectItem subitem in item.ProjectItems)
                {
                    checkProjectItem(subitem);
                }
            }
        }


        private void setUserInfo()
        {
            Settings settings = Settings.GetSettings();
            // Runs only when the settings require authentication, and once per instance.
            if (settings.VCSAuthRequired && !m_credentialsSet)
            {
                string user = settings.VCSUser;
                string pass = settings.VCSPass;

                // If either stored value is empty the user is prompted; on cancel the stored
                // values are passed on as they are.
                if (user.Length == 0 || pass.Length == 0)
                {
                    CredentialsDialog frm = new CredentialsDialog();
                    DialogResult result = frm.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        user = frm.Username;
                        pass = frm.Password;
                    }
                    frm.Dispose();
                }
                m_indexer.SetCredentials(user, pass);
                // Set even after a cancelled dialog, so the prompt is not shown again.
                m_credentialsSet = true;
            }
        }


        private struct LocalFile
        {
            public string FilePath;
            public int Timestamp;
        }
    }
}
