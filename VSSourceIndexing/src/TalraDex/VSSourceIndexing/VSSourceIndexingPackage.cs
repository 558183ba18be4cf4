/*
 * Visual Studio package that adds two menu commands, one indexing the open solution and one
 * opening the settings dialog, both routed to MenuItemCallback by command ID. Initialize stores
 * the DTE in Globals and loads indexing plugins from the Modules folder beside the assembly, the
 * folder GenericIndexer also runs its tools from. Indexing first checks the settings and picks the
 * plugin whose GUID matches the saved one. It then runs one GenericIndexer through the working
 * copies, the solution files and each listed PDB in that order, before offering to publish the
 * files to the symbol server.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Shell;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using System.IO;
using System.Reflection;
using SourceIndexing.Indexer;
using SourceIndexing.Interface;
using TalraDex.VSSourceIndexing.Indexer;
using Globals = SourceIndexing.Indexer.Globals;
using System.Drawing.Design;
using System.Resources;

namespace TalraDex.VSSourceIndexing
{
    /// <summary>
    /// VSSourceIndexing Package implementation
    /// </summary>
    [DefaultRegistryRoot("Software\\Microsoft\\VisualStudio\\9.0")]
    [ProvideLoadKey("Standard", "1.0", "VSSourceIndexing", "TalraDex", 1)]
    [ProvideMenuResource(1000, 1)]
    [ProvideAutoLoad("{F1536EF8-92EC-443C-9ED7-FDADF150DA82}")]
    [InstalledProductRegistration(false, "#110", "#112", "1.0", IconResourceID = 400)]
    [Guid(GuidList.guidVSSourceIndexingPkgString)]
    [PackageRegistration(UseManagedResourcesOnly = true)]
    public sealed class VSSourceIndexingPackage : Microsoft.VisualStudio.Shell.Package
    {

        #region Package Members
        /// <summary>
        /// Default constructor of the package.
        /// Inside this method you can place any initialization code that does not require 
        /// any Visual Studio service because at this point the package object is created but 
        /// not sited yet inside Visual Studio environment. The place to do all the other 
        /// initialization is the Initialize method.
        /// </summary>
        public VSSourceIndexingPackage()
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Entering constructor for: {0}", this.ToString()));
        }

        /// <summary>
        /// Initialization of the package; this method is called right after the package is sited, so this is the place
        /// where you can put all the initialization code that rely on services provided by VisualStudio.
        /// </summary>
        protected override void Initialize()
        {
            Trace.WriteLine (string.Format(CultureInfo.CurrentCulture, "Entering Initialize() of: {0}", this.ToString()));
            base.Initialize();

            //Command callbacks
            OleMenuCommandService mcs = GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
            // Without the menu service no commands are registered, and the rest of initialization
            // still runs.
            if (mcs != null)
            {
                CommandID menuCommandID = new CommandID(GuidList.guidVSSourceIndexingCmdSet, 256);
                OleMenuCommand menuItem = new OleMenuCommand(new EventHandler(MenuItemCallback), menuCommandID);
                // Both commands share QueryStatus, which only changes command 256; 257 keeps its
                // default state.
                menuItem.BeforeQueryStatus += new EventHandler(QueryStatus);
                mcs.AddCommand(menuItem);

                menuCommandID = new CommandID(GuidList.guidVSSourceIndexingCmdSet, 257);
                menuItem = new OleMenuCommand(new EventHandler(MenuItemCallback), menuCommandID);
                menuItem.BeforeQueryStatus += new EventHandler(QueryStatus);
                mcs.AddCommand(menuItem);
            }

            // GenericIndexer reads the solution's projects and path through this DTE.
            Globals.DTE = GetService(typeof(DTE)) as DTE2;

            // Load plugin files
            if (Globals.Plugins.Count == 0)
            {
                Assembly assem = Assembly.GetExecutingAssembly();
                FileInfo fi = new FileInfo(assem.Location);
                // srctool, pdbstr and symstore are also run from this folder.
                Globals.ModulesFolder = fi.DirectoryName + @"\Modules";
                DirectoryInfo di = new DirectoryInfo(Globals.ModulesFolder);

                foreach (FileInfo file in di.GetFiles())
                {
                    // Only .dll files are probed; each returns an array of plugins that is
                    // appended to the list.
                    if (file.Extension.Equals(".dll", StringComparison.CurrentCultureIgnoreCase))
                    {
                        SourceIndexing.Indexer.Plugin[] plugins = PluginLoader.FindIndexingPlugin(file.FullName);
                        Globals.Plugins.AddRange(plugins);
                    }
                }
            }
        }
        #endregion


        #region Command Callbacks
        // Callback for toggling enabled/disabled states of the menu options
        private void QueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand commandMenu = sender as OleMenuCommand;

            // sender is cast to OleMenuCommand because both commands are registered as
            // OleMenuCommand.
            switch (commandMenu.CommandID.ID)
            {
                // Index solution menu option
                case 256:
                    // Indexing is offered only while a solution is open.
                    commandMenu.Enabled = Globals.DTE.Solution.IsOpen;
                    break;
            }
        }


        // This is called when a popup menu option is selected
        private void MenuItemCallback(object sender, EventArgs e)
        {
            MenuCommand commandMenu = sender as MenuCommand;

            switch (commandMenu.CommandID.ID)
            {
                // Index solution option was selected
                case 256:
                    indexSolution();
                    break;

                // Preferences option was selected
                case 257:
                    SettingsDialog frm = new SettingsDialog();
                    frm.ShowDialog();
                    frm.Dispose();
                    break;
            }
        }
        #endregion


        #region Source Indexing methods
        // Index solution source files
        private void indexSolution()
        {
            // Errors are collected rather than returned on the first, so every missing setting is
            // reported in one run.
            bool error = false;
            Settings settings = Settings.GetSettings();

            if (Globals.OutputPane != null)
            {
                Globals.OutputPane.Clear();
            }

            // Warnings are written but do not stop indexing.
            if (settings.WorkingCopies.Count == 0)
            {
                Globals.WriteString("Warning: No working copies specified, indexing may be slow\r\n");
            }


            if (settings.UseLocalBackup && settings.BackupLocation.Length == 0)
            {
                Globals.WriteString("Warning: Backup modified/unversioned files selected, but no backup location is specified\r\n");
            }

            SourceIndexing.Indexer.Plugin vcsPlugin = null;
            
            // The loop does not stop at a match, so with duplicate GUIDs the last plugin wins.
            foreach (SourceIndexing.Indexer.Plugin plugin in Globals.Plugins)
            {
                if (settings.VCSGuid == plugin.GUID)
                {
                    vcsPlugin = plugin;
                }
            }

            if (vcsPlugin == null)
            {
                error = true;
                Globals.WriteString("Error: No indexer selected\r\n");
            }

            if (settings.SymbolFiles.Count == 0)
            {
                error = true;
                Globals.WriteString("Error: No PDB files specified for indexing\r\n");
            }
            
            if (settings.SymbolServer.Length == 0)
            {
                error = true;
                Globals.WriteString("Error: No symbol server location specified\r\n");
            }


            if (!error)
            {
                DateTime start = DateTime.Now;
                ISourceIndexer src_indexer = vcsPlugin.CreateInstance();
                // One indexer serves every step, so files found in working copies are already
                // known when solution files and PDBs are processed.
                GenericIndexer indexer = new GenericIndexer(src_indexer);
                Globals.WriteString(string.Format("Indexing solution using '{0}' plugin\r\n", src_indexer.Name));

                // Working copies go first; checkProjectItem then skips files they already
                // reported.
                foreach (string path in settings.WorkingCopies)
                {
                    indexer.IndexWorkingCopy(path);
                }

                indexer.IndexSolutionFiles();

                foreach (string file in settings.SymbolFiles)
                {
                    string ext = Path.GetExtension(file);
                    
                    // Only .pdb entries are indexed, but StorePDBFiles below gets the whole list,
                    // DLLs included.
                    if (ext.Equals(".pdb", StringComparison.CurrentCultureIgnoreCase))
                    {
                        indexer.UpdatePDB(file);
                    }
                }
                TimeSpan dt = DateTime.Now - start;

                Globals.WriteString(string.Format("Indexing Complete: {0}s", dt.TotalSeconds));


                SymstoreDetailsDialog dialog = new SymstoreDetailsDialog();
                // The product name defaults to the solution file name, e.g. App for
                // C:\src\App.sln.
                dialog.Product_Name = System.IO.Path.GetFileNameWithoutExtension(Globals.DTE.Solution.FullName);
                // The files are stored only when the user confirms the details.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    indexer.StorePDBFiles(settings.SymbolFiles, dialog.Product_Name, dialog.Version, dialog.Comment);
                }
                dialog.Dispose();
            }
            else
            {
                Globals.WriteString("Indexing failed\r\n");
            }
        }
        #endregion
    }
}
