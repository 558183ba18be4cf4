/*
 * Runs the package's Index Solution command (256) and its GenericIndexer directly against
 * workspaces that hold a git repository, a solution and a PDB. The tests then check the printed
 * output, the .srcsrv stream written beside the PDB, the backup copies and the symbol store.
 * Workspace.Run answers each dialog the command opens through a handler, and Workspace.Capture
 * collects what the code prints. Tests that build a GenericIndexer open the workspace first, which
 * loads the package, and then take the first entry of Globals.Plugins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SourceIndexing.Indexer;
using SourceIndexing.Interface;
using TalraDex.VSSourceIndexing.Indexer;
using Xunit;

namespace Tests
{
    public class IndexTests
    {
        // A PDB built from App's Program.cs and Lib's Util.cs, with its DLL
        private static Workspace build()
        {
            Workspace workspace = new Workspace();
            workspace.WritePdb("out/App.pdb", "repo/App/Program.cs", "repo/Lib/Util.cs");
            // The test's own assembly stands in for the DLL, so the store gets a real binary to
            // add beside App.pdb.
            File.Copy(typeof(IndexTests).Assembly.Location, workspace.PathOf("out/App.dll"));
            return workspace;
        }

        private static string[] storedFiles(Workspace workspace, string name)
        {
            string folder = workspace.PathOf("symbols/" + name);
            // A symbol store keeps each file as name, then a hash folder, then name again, so the
            // search walks all subfolders; a missing folder means nothing was stored.
            return Directory.Exists(folder) ? Directory.GetFiles(folder, name, SearchOption.AllDirectories) : new string[0];
        }

        [Fact]
        public void IndexSolutionWritesSrcsrvStreamBacksUpAndStores()
        {
            Workspace workspace = build();
            // Changing Program.cs after HEAD makes App's file differ from the repository, so it is
            // taken from the solution and backed up, while Lib's Util.cs is indexed at HEAD.
            workspace.Write("repo/App/Program.cs", "class Program { static void Main() { Util.Run(); } }\n");
            string head = workspace.Git("rev-parse HEAD");
            string product = null;

            string output = Workspace.Run(workspace.Open(), 256, delegate(Form form)
            {
                // This dialog asks for the product, version and comment of the store transaction;
                // the product it proposes is kept for the check against App.
                SymstoreDetailsDialog details = (SymstoreDetailsDialog)form;
                product = details.Product_Name;
                Workspace.Find<TextBox>(form, "txtVersion").Text = "1.0";
                Workspace.Find<TextBox>(form, "txtComment").Text = "first";
                Workspace.Click(form, "btnOK");
            });

            Assert.Contains(string.Format("Indexing working copy \"{0}\"", workspace.PathOf("repo/Lib")), output);
            Assert.Contains("successfully indexed!", output);
            Assert.Contains("PDB files successfully stored", output);
            // Each source line has the fields
            // FilePath*Revision*CopyLocal*CachePath*Repository*path in the repository, as the two
            // lines checked below show.
            string[] srcsrv = File.ReadAllLines(workspace.PathOf("out/App.pdb.srcsrv"));
            Assert.Contains("Repository=%var5%", srcsrv);
            Assert.Contains(@"SRCSRVTRG=%targ%\%CachePath%\%Revision%\%fnfile%(%FilePath%)", srcsrv);
            Assert.Contains(srcsrv, line => line.StartsWith("SRCSRVCMD=") && line.Contains(workspace.PathOf("backup")) && line.Contains("git -C \"%Repository%\" show"));
            // Lib's file came from the working copy; App's modified file from the solution, backed up
            // by its cache path and time stamp
            Assert.Contains(string.Format("{0}*{1}*FALSE*repo/Lib*{2}*Lib/Util.cs", workspace.PathOf("repo/Lib/Util.cs"), head, workspace.PathOf("repo")), srcsrv);
            // A modified file's revision is its last write time in whole seconds since the Unix
            // epoch, truncated by the int cast: 12345.9 seconds gives 12345.
            string stamp = ((int)(File.GetLastWriteTimeUtc(workspace.PathOf("repo/App/Program.cs")) - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            Assert.Contains(string.Format("{0}*{1}*TRUE*repo/App*{2}*App/Program.cs", workspace.PathOf("repo/App/Program.cs"), stamp, workspace.PathOf("repo")), srcsrv);
            // The backup copy is filed under the backup folder by cache path and then by that
            // stamp.
            Assert.True(File.Exists(workspace.PathOf("backup/repo/App/" + stamp + "/Program.cs")));
            Assert.Equal("App", product);
            Assert.Single(storedFiles(workspace, "App.pdb"));
            Assert.Single(storedFiles(workspace, "App.dll"));
            // Symstore's 000Admin/history.txt records the transaction with product, version and
            // comment, each in quotes.
            Assert.Contains("\"App\",\"1.0\",\"first\"", File.ReadAllText(workspace.PathOf("symbols/000Admin/history.txt")));
        }

        [Fact]
        public void IndexSolutionWithNothingSetUpReportsEachMissingSetting()
        {
            // A solution file with only its header line has no projects and no saved settings, so
            // each setting the command checks is missing.
            string solution = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sln");
            File.WriteAllText(solution, "Microsoft Visual Studio Solution File, Format Version 12.00\n");

            // A new IDE, as a user starts it: no settings are left from another solution.
            string output = Workspace.RunDevenv(string.Format("\"{0}\" 256", solution));

            Assert.Contains("Error: No indexer selected", output);
            Assert.Contains("Error: No PDB files specified for indexing", output);
            Assert.Contains("Error: No symbol server location specified", output);
            Assert.Contains("Indexing failed", output);

            // Nor when it is opened in the IDE after a solution that had them all
            build().Open();
            output = Workspace.Run(new Devenv.Devenv(solution), 256, delegate(Form form)
            {
                // Any dialog that still opens is cancelled; only the printed errors matter here.
                Workspace.Click(form, "btnCancel");
            });
            Assert.Contains("Error: No PDB files specified for indexing", output);
        }

        [Fact]
        public void FileDirectlyInSolutionParentFolderIsCachedUnderRoot()
        {
            Workspace workspace = new Workspace();
            workspace.Write("Shared.cs", "static class Shared { }\n");
            workspace.WritePdb("out/App.pdb", "Shared.cs");
            workspace.Open();
            // The first plugin found when the package loaded; its fresh arguments get only
            // FilePath set.
            GenericIndexer indexer = new GenericIndexer(Globals.Plugins[0].CreateInstance());
            ICommandArgs args = indexer.CreateCommandArgs();
            args["FilePath"] = workspace.PathOf("Shared.cs");
            Workspace.Capture(delegate
            {
                indexer.AddFile(workspace.PathOf("Shared.cs"), FileStatus.CheckedIn, args);
                indexer.IndexWorkingCopy(workspace.PathOf("none"));
                indexer.UpdatePDB(workspace.PathOf("out/App.pdb"));
            });

            // FilePath is Shared.cs, Revision and Repository stay empty, CopyLocal keeps FALSE,
            // and CachePath becomes root instead of the default _ that CommandArgsTests shows.
            Assert.Contains(workspace.PathOf("Shared.cs") + "**FALSE*root**", File.ReadAllLines(workspace.PathOf("out/App.pdb.srcsrv")));
        }

        [Fact]
        public void CredentialsAreAskedForAndCancelledDetailsStoreNothing()
        {
            Workspace workspace = build();
            // With this setting a CredentialsDialog opens as well; the handler tells it apart from
            // the store's details dialog, which it cancels.
            workspace.Settings["SI_vcsAuthRequired"] = "true";

            string output = Workspace.Run(workspace.Open(), 256, delegate(Form form)
            {
                if (form is CredentialsDialog)
                {
                    Workspace.Find<TextBox>(form, "txtUsername").Text = "alice";
                    Workspace.Find<TextBox>(form, "txtPassword").Text = "secret";
                    Workspace.Click(form, "btnOK");
                }
                else
                {
                    Workspace.Click(form, "btnCancel");
                }
            });

            Assert.Contains("[Git] Credentials set for user \"alice\"", output);
            Assert.Contains("successfully indexed!", output);
            // Cancelling the details dialog stores nothing, though indexing has already succeeded.
            Assert.Empty(storedFiles(workspace, "App.pdb"));
        }

        [Fact]
        public void IndexerReportsBadPdbAndPassesCommentUnchanged()
        {
            Workspace workspace = build();
            // Text that is not a PDB, so that writing its stream fails.
            workspace.Write("out/Bad.pdb", "not a PDB");
            workspace.Open();
            GenericIndexer indexer = new GenericIndexer(Globals.Plugins[0].CreateInstance());
            string output = Workspace.Capture(delegate
            {
                indexer.UpdatePDB(workspace.PathOf("out/Bad.pdb"));
                // The comment holds quotes and a trailing backslash; history.txt keeps it
                // unchanged inside quotes, so say "hi" \ appears as "say "hi" \".
                indexer.StorePDBFiles(new List<string>(new string[] { workspace.PathOf("out/App.dll") }), "App", "1.0", "say \"hi\" \\");
            });

            Assert.Contains(string.Format("Writing PDB \"{0}\" failed", workspace.PathOf("out/Bad.pdb")), output);
            Assert.Contains("\"App\",\"1.0\",\"say \"hi\" \\\"", File.ReadAllText(workspace.PathOf("symbols/000Admin/history.txt")));
        }
    }
}
