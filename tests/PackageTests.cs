using System;
using System.ComponentModel.Design;
using System.IO;
using System.Windows.Forms;
using SourceIndexing.Indexer;
using Xunit;

namespace Tests
{
    public class PackageTests
    {
        private static MenuCommand command(Devenv.Devenv devenv, int commandId)
        {
            // Package.GetService is protected, so the menu service is reached through the
            // IServiceProvider interface the package implements.
            IServiceProvider package = devenv.Package;
            IMenuCommandService commands = (IMenuCommandService)package.GetService(typeof(IMenuCommandService));
            return commands.FindCommand(new CommandID(Devenv.Devenv.CommandSet, commandId));
        }

        [Fact]
        public void LoadRegistersCommandsAndFindsGitPlugin()
        {
            Devenv.Devenv devenv = new Workspace().Open();

            Assert.NotNull(command(devenv, 256));
            Assert.NotNull(command(devenv, 257));
            Assert.NotNull(Globals.DTE);
            // Modules also holds the debugging tools' libraries, which hold no indexer.
            Plugin plugin = Assert.Single(Globals.Plugins);
            Assert.Equal("Git", plugin.ToString());
            Assert.Equal(new Guid(Workspace.GitIndexerGuid), plugin.GUID);
        }

        [Fact]
        public void DllThatIsNoAssemblyGivesNoPlugin()
        {
            string dll = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dll");
            // A few bytes that cannot load as an assembly; FindIndexingPlugin must give an empty
            // result rather than throw.
            File.WriteAllBytes(dll, new byte[] { 0x4D, 0x5A, 0, 0, 1, 2, 3 });

            Assert.Empty(PluginLoader.FindIndexingPlugin(dll));
        }

        [Fact]
        public void IndexSolutionIsEnabledOnlyWithSolutionOpen()
        {
            MenuCommand index = command(new Devenv.Devenv(null), 256);
            // Reading OleStatus, as the shell does before it shows the item, lets the command
            // update Enabled; the value itself is not used.
            int status = index.OleStatus;
            Assert.False(index.Enabled);

            index = command(new Workspace().Open(), 256);
            status = index.OleStatus;
            Assert.True(index.Enabled);
        }

        [Fact]
        public void PreferencesShowAndSaveSolutionAndDebuggerSettings()
        {
            Workspace workspace = new Workspace();
            workspace.Settings["SI_vcsAuthRequired"] = "true";
            workspace.Settings["SI_vcsUser"] = "alice";
            Devenv.Devenv devenv = workspace.Open();
            // Three paths with a two-character state: the first is checked, the second is not, and
            // the third lies past the state's end.
            devenv.Debugger.SymbolPath = @"\\srv\a;\\srv\b;\\srv\c";
            devenv.Debugger.SymbolPathState = "10";
            devenv.Debugger.UseSourceServer = 1;

            Workspace.Run(devenv, 257, delegate(Form form)
            {
                Assert.Equal(workspace.PathOf("repo/Lib"), Workspace.Find<ListBox>(form, "lsbSourceFolders").Items[0]);
                Assert.Equal(2, Workspace.Find<ListBox>(form, "lsbSymbolFiles").Items.Count);
                Assert.True(Workspace.Find<CheckBox>(form, "ckbLocalCopy").Checked);
                Assert.Equal(workspace.PathOf("backup"), Workspace.Find<TextBox>(form, "txtBackupLoc").Text);
                Assert.Equal(workspace.PathOf("symbols"), Workspace.Find<TextBox>(form, "txtSymbolServer").Text);
                Assert.Equal("Git", Workspace.Find<ComboBox>(form, "cmbIndexer").Text);
                Assert.True(Workspace.Find<CheckBox>(form, "ckbAuthRequired").Checked);
                Assert.Equal("alice", Workspace.Find<TextBox>(form, "txtVCSUser").Text);
                ListView servers = Workspace.Find<ListView>(form, "lsvSymbolServers");
                Assert.Equal(3, servers.Items.Count);
                // One state character a path; a path past the end of the state is checked.
                Assert.True(servers.Items[0].Checked);
                Assert.False(servers.Items[1].Checked);
                Assert.True(servers.Items[2].Checked);
                Assert.True(Workspace.Find<CheckBox>(form, "ckbSrcSrv").Checked);

                // A store path with trailing slashes; the reopened solution gives it back as the
                // bare path.
                Workspace.Find<TextBox>(form, "txtSymbolServer").Text = workspace.PathOf("store") + "//";
                Workspace.Find<CheckBox>(form, "ckbSrcSrv").Checked = false;
                Workspace.Find<TextBox>(form, "txtVCSPass").Text = "secret";
                Workspace.Click(form, "btnOK");
            });
            // Close saves the solution, which writes the persisted variables into its file.
            devenv.Close();
            // The password is kept out of the solution file, which anyone may read
            Assert.DoesNotContain("secret", File.ReadAllText(workspace.Solution));

            Assert.Equal(@"\\srv\a;\\srv\b;\\srv\c", devenv.Debugger.SymbolPath);
            // The third path, checked only because it lay past the old state's end, now gets its
            // own character: 10 becomes 101.
            Assert.Equal("101", devenv.Debugger.SymbolPathState);
            // Unticking the source server box makes the debugger's setting 0.
            Assert.Equal(0, devenv.Debugger.UseSourceServer);
            // Read back from the solution file when it is opened again
            new Devenv.Devenv(workspace.Solution);
            // Globals.DTE now belongs to the Devenv just created, so these values come from the
            // saved file.
            Assert.Equal(workspace.PathOf("store"), Globals.DTE.Solution.Globals["SI_symbolServer"]);
            Assert.Equal("alice", Globals.DTE.Solution.Globals["SI_vcsUser"]);
        }
    }
}
