using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.IO;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Text;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A Git working copy with a solution in it, made as a user would: App (a project, committed) and
    /// Lib (a folder indexed as a working copy, committed), and the package's settings in the .sln.
    /// </summary>
    internal class Workspace
    {
        public const string GitIndexerGuid = "f699a55c-c4c3-49b1-848d-34a3947f5d15";

        public readonly string Root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        public readonly Dictionary<string, string> Settings = new Dictionary<string, string>();

        public Workspace()
        {
            Write("repo/App/App.csproj", "<Project />\n");
            Write("repo/App/Program.cs", "class Program { static void Main() { } }\n");
            Write("repo/Lib/Util.cs", "static class Util { }\n");
            Git("init -q");
            Git("add -A");
            Git("-c user.name=Test -c user.email=test@example.com commit -qm init");

            // Every setting is written, so none is left over from an earlier solution of the run.
            Settings["SI_workingCopies"] = PathOf("repo/Lib");
            Settings["SI_symbolFiles"] = PathOf("out/App.pdb") + ";" + PathOf("out/App.dll");
            Settings["SI_useLocalBackup"] = "true";
            Settings["SI_localBackupDir"] = PathOf("backup");
            Settings["SI_vcsAuthRequired"] = "false";
            Settings["SI_vcsUser"] = "";
            Settings["SI_vcsPass"] = "";
            Settings["SI_vcsGuid"] = GitIndexerGuid;
            Settings["SI_symbolServer"] = PathOf("symbols");
        }

        public string Solution
        {
            get { return PathOf("repo/App.sln"); }
        }

        public string PathOf(string relative)
        {
            return Path.Combine(Root, relative);
        }

        public void Write(string relative, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PathOf(relative)));
            File.WriteAllText(PathOf(relative), text);
        }

        public string Git(string arguments)
        {
            return run("git", string.Format("-C \"{0}\" {1}", PathOf("repo"), arguments)).Trim();
        }

        // Writes the solution file with the settings, then opens it in the IDE.
        public Devenv.Devenv Open()
        {
            StringBuilder sln = new StringBuilder();
            sln.AppendLine("Microsoft Visual Studio Solution File, Format Version 12.00");
            sln.AppendLine("Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"App\", \"App\\App.csproj\", \"{5D2B8E5A-7F4B-4E44-9A0C-1B6F0E7C2A11}\"");
            sln.AppendLine("EndProject");
            sln.AppendLine("Global");
            sln.AppendLine("\tGlobalSection(ExtensibilityGlobals) = postSolution");
            foreach (KeyValuePair<string, string> setting in Settings)
            {
                sln.AppendLine(string.Format("\t\t{0} = {1}", setting.Key, setting.Value));
            }
            sln.AppendLine("\tEndGlobalSection");
            sln.AppendLine("EndGlobal");
            File.WriteAllText(Solution, sln.ToString());
            return new Devenv.Devenv(Solution);
        }

        // A portable PDB that records these source files, as a compiler writes it for them.
        public void WritePdb(string relative, params string[] sources)
        {
            MetadataBuilder metadata = new MetadataBuilder();
            foreach (string source in sources)
            {
                metadata.AddDocument(metadata.GetOrAddDocumentName(PathOf(source)), default(GuidHandle), default(BlobHandle), default(GuidHandle));
            }
            PortablePdbBuilder pdb = new PortablePdbBuilder(metadata, ImmutableArray.Create(new int[MetadataTokens.TableCount]), default(MethodDefinitionHandle));
            BlobBuilder blob = new BlobBuilder();
            pdb.Serialize(blob);
            Directory.CreateDirectory(Path.GetDirectoryName(PathOf(relative)));
            File.WriteAllBytes(PathOf(relative), blob.ToArray());
        }

        // Runs the command in the IDE and returns what it wrote to the output window; each dialog it
        // opens is passed to answer, from a timer that ticks inside the dialog's own message loop.
        public static string Run(Devenv.Devenv devenv, int commandId, Action<Form> answer)
        {
            List<Form> answered = new List<Form>();
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                List<Form> open = new List<Form>();
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Visible && !answered.Contains(form))
                    {
                        open.Add(form);
                    }
                }
                foreach (Form form in open)
                {
                    answered.Add(form);
                    answer(form);
                }
            };

            timer.Start();
            try
            {
                return Capture(delegate { devenv.Run(commandId); });
            }
            finally
            {
                timer.Dispose();
            }
        }

        // What the action writes to the output window, which prints to standard output
        public static string Capture(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }

        public static string RunDevenv(string arguments)
        {
            string devenv = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devenv.exe");
            return run("mono", string.Format("\"{0}\" {1}", devenv, arguments));
        }

        private static string run(string program, string arguments)
        {
            Process process = new Process();
            process.StartInfo.FileName = program;
            process.StartInfo.Arguments = arguments;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.Start();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }
}
