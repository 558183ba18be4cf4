// Part of the stand-in for Visual Studio: the automation model (DTE) of a solution on disk, with only
// the members the package calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Devenv
{
    internal class DteStandIn
    {
        public DteStandIn(SolutionStandIn solution)
        {
            Solution = solution;
            ToolWindows = new OutputStandIn();
        }

        public SolutionStandIn Solution { get; private set; }
        public OutputStandIn ToolWindows { get; private set; }
    }

    // One object answers the whole path ToolWindows.OutputWindow.OutputWindowPanes.Add(name): every
    // pane prints to standard output.
    internal class OutputStandIn
    {
        public OutputStandIn OutputWindow
        {
            get { return this; }
        }

        public OutputStandIn OutputWindowPanes
        {
            get { return this; }
        }

        /// <summary>
        /// Every name gives back this same object and makes no new pane, while DTE's
        /// OutputWindowPanes.Add creates a pane with that name, so here the text of all panes lands
        /// in one stream.
        /// </summary>
        public OutputStandIn Add(string Name)
        {
            return this;
        }

        public void OutputString(string Text)
        {
            Console.Out.Write(Text);
        }

        /// <summary>
        /// Does nothing here, while DTE's OutputWindowPane.Clear empties the pane, so text written
        /// before a clear stays on standard output.
        /// </summary>
        public void Clear()
        {
        }
    }

    internal class SolutionStandIn
    {
        private static readonly Regex s_projectLine = new Regex("^Project\\(\"[^\"]*\"\\) = \"[^\"]*\", \"([^\"]*)\"");
        private static readonly Regex s_variableLine = new Regex("^\\s*(\\S+) = (.*)$");
        private const string GlobalsSection = "\tGlobalSection(ExtensibilityGlobals) = postSolution";

        private string m_path;
        private List<object> m_projects = new List<object>();

        public SolutionStandIn(string path)
        {
            Globals = new SolutionGlobals();
            if (path == null)
            {
                return;
            }

            m_path = Path.GetFullPath(path);
            bool inGlobals = false;
            foreach (string line in File.ReadAllLines(m_path))
            {
                Match project = s_projectLine.Match(line);
                Match variable = s_variableLine.Match(line);
                if (project.Success)
                {
                    // The project's items are the files and folders under its project file's folder.
                    string projectFile = Path.Combine(Path.GetDirectoryName(m_path), project.Groups[1].Value.Replace('\\', Path.DirectorySeparatorChar));
                    m_projects.Add(StandIn.Wrap(new ItemStandIn(Path.GetDirectoryName(projectFile)), typeof(EnvDTE.Project)));
                }
                else if (line.StartsWith(GlobalsSection))
                {
                    inGlobals = true;
                }
                else if (line.Trim() == "EndGlobalSection")
                {
                    inGlobals = false;
                }
                else if (inGlobals && variable.Success)
                {
                    // Variables kept in the solution file are read back as persisted ones.
                    Globals.set_VariableValue(variable.Groups[1].Value, variable.Groups[2].Value);
                    Globals.set_VariablePersists(variable.Groups[1].Value, true);
                }
            }
        }

        public bool IsOpen
        {
            get { return m_path != null; }
        }

        public string FullName
        {
            get { return m_path == null ? "" : m_path; }
        }

        public ItemsStandIn Projects
        {
            get { return new ItemsStandIn(m_projects); }
        }

        public SolutionGlobals Globals { get; private set; }

        // Writes the persisted variables into the solution file, as Visual Studio does when it saves
        // the solution.
        public void Save()
        {
            List<KeyValuePair<string, object>> persisted = Globals.Persisted();
            if (m_path == null || persisted.Count == 0)
            {
                return;
            }

            StringBuilder text = new StringBuilder();
            bool skip = false;
            bool hasGlobal = false;
            foreach (string line in File.ReadAllLines(m_path))
            {
                if (line.StartsWith(GlobalsSection))
                {
                    skip = true;
                }
                else if (skip)
                {
                    skip = line.Trim() != "EndGlobalSection";
                }
                else
                {
                    if (line.Trim() == "EndGlobal")
                    {
                        appendGlobals(text, persisted);
                        hasGlobal = true;
                    }
                    text.AppendLine(line);
                }
            }
            if (!hasGlobal)
            {
                text.AppendLine("Global");
                appendGlobals(text, persisted);
                text.AppendLine("EndGlobal");
            }
            File.WriteAllText(m_path, text.ToString());
        }

        private static void appendGlobals(StringBuilder text, List<KeyValuePair<string, object>> persisted)
        {
            text.AppendLine(GlobalsSection);
            foreach (KeyValuePair<string, object> variable in persisted)
            {
                text.AppendLine(string.Format("\t\t{0} = {1}", variable.Key, variable.Value));
            }
            text.AppendLine("\tEndGlobalSection");
        }
    }

    internal class SolutionGlobals
    {
        private Dictionary<string, object> m_values = new Dictionary<string, object>();
        private List<string> m_persisted = new List<string>();

        public object get_VariableValue(string Name)
        {
            return m_values[Name];
        }

        public void set_VariableValue(string Name, object Value)
        {
            m_values[Name] = Value;
        }

        public bool get_VariableExists(string Name)
        {
            return m_values.ContainsKey(Name);
        }

        public void set_VariablePersists(string Name, bool Persists)
        {
            m_persisted.Remove(Name);
            if (Persists)
            {
                m_persisted.Add(Name);
            }
        }

        public List<KeyValuePair<string, object>> Persisted()
        {
            List<KeyValuePair<string, object>> persisted = new List<KeyValuePair<string, object>>();
            foreach (string name in m_persisted)
            {
                persisted.Add(new KeyValuePair<string, object>(name, m_values[name]));
            }
            return persisted;
        }
    }

    // A project, or an item of one: a file or a folder on disk.
    internal class ItemStandIn
    {
        private string m_path;
        private ItemsStandIn m_items;

        public ItemStandIn(string path)
        {
            m_path = path;
        }

        /// <summary>
        /// For a project this gives a physical folder's kind, while DTE's Project.Kind is a GUID
        /// string naming the project type.
        /// </summary>
        public string Kind
        {
            get { return Directory.Exists(m_path) ? EnvDTE.Constants.vsProjectItemKindPhysicalFolder : EnvDTE.Constants.vsProjectItemKindPhysicalFile; }
        }

        /// <summary>
        /// The index is ignored and the item's own path comes back, while in DTE the index picks
        /// one of the item's files.
        /// </summary>
        public string get_FileNames(short index)
        {
            return m_path;
        }

        public ItemsStandIn ProjectItems
        {
            get
            {
                // Listed once: the package asks for an item's children twice.
                if (m_items != null)
                {
                    return m_items;
                }
                List<object> items = new List<object>();
                if (Directory.Exists(m_path))
                {
                    foreach (string folder in Directory.GetDirectories(m_path))
                    {
                        // Build output, and hidden folders such as .git, are not part of a project.
                        string name = Path.GetFileName(folder);
                        if (name != "bin" && name != "obj" && !name.StartsWith("."))
                        {
                            items.Add(StandIn.Wrap(new ItemStandIn(folder), typeof(EnvDTE.ProjectItem)));
                        }
                    }
                    foreach (string file in Directory.GetFiles(m_path))
                    {
                        items.Add(StandIn.Wrap(new ItemStandIn(file), typeof(EnvDTE.ProjectItem)));
                    }
                }
                m_items = new ItemsStandIn(items);
                return m_items;
            }
        }
    }

    internal class ItemsStandIn
    {
        private List<object> m_items;

        public ItemsStandIn(List<object> items)
        {
            m_items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return m_items.GetEnumerator();
        }
    }
}
