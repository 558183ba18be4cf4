using System;
using System.Collections.Generic;
using EnvDTE;
using EnvDTE80;

namespace SourceIndexing.Indexer
{
    /// <summary>
    /// State shared by the package, the settings and the indexer for the life of the IDE.
    /// </summary>
    public static class Globals
    {
        public static DTE2 DTE;
        public static string ModulesFolder;
        public static List<Plugin> Plugins = new List<Plugin>();
        public static OutputWindowPane OutputPane;

        public static void WriteString(string text)
        {
            // The pane is added on first use, so it only appears once the package has something to
            // say.
            if (OutputPane == null)
            {
                OutputPane = DTE.ToolWindows.OutputWindow.OutputWindowPanes.Add("Source Indexing");
            }
            OutputPane.OutputString(text);
        }
    }
}
