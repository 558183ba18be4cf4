// Stand-in for Visual Studio (devenv.exe), which does not run here. It opens a solution, loads and sites
// VSSourceIndexingPackage, then runs the package's commands as their menu items would:
//   devenv.exe [solution.sln] commandId...   (256 Index Solution, 257 Preferences)
using System;
using System.ComponentModel.Design;
using EnvDTE80;
using Microsoft.VisualStudio.Shell.Interop;
using TalraDex.VSSourceIndexing;

namespace Devenv
{
    public class Devenv : IServiceProvider
    {
        // The package's command set, as GuidList names it
        public static readonly Guid CommandSet = new Guid("65a88446-5ad1-4192-ad57-67a6a4ff4563");

        private SolutionStandIn m_solution;
        private object m_dte;
        private object m_shell;

        // Opens the solution (none when the path is null) and loads the package.
        public Devenv(string solutionPath)
        {
            m_solution = new SolutionStandIn(solutionPath);
            m_dte = StandIn.Wrap(new DteStandIn(m_solution), typeof(DTE2));
            Debugger = new DebuggerSettings();
            m_shell = StandIn.Wrap(new ShellStandIn(Debugger), typeof(IVsShell));
            Package = new VSSourceIndexingPackage();
            Package.SetSite(this);
        }

        public VSSourceIndexingPackage Package { get; private set; }
        public DebuggerSettings Debugger { get; private set; }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(EnvDTE.DTE))
            {
                return m_dte;
            }
            if (serviceType == typeof(IVsShell))
            {
                return m_shell;
            }
            return null;
        }

        // Asks the command for its status, as the shell does before it shows the menu item, and runs
        // it when it is enabled.
        public bool Run(int commandId)
        {
            IServiceProvider package = Package;
            MenuCommandService commands = (MenuCommandService)package.GetService(typeof(IMenuCommandService));
            MenuCommand command = commands.FindCommand(new CommandID(CommandSet, commandId));
            if (command == null)
            {
                Console.WriteLine(string.Format("Command {0} is not registered", commandId));
                return false;
            }
            int status = command.OleStatus;
            if (!command.Enabled)
            {
                Console.WriteLine(string.Format("Command {0} is disabled", commandId));
                return false;
            }
            command.Invoke();
            return true;
        }

        // Saves the solution, as closing Visual Studio does.
        public void Close()
        {
            m_solution.Save();
        }

        [STAThread]
        public static int Main(string[] args)
        {
            int first = 0;
            string solution = null;
            if (args.Length > 0 && args[0].EndsWith(".sln", StringComparison.OrdinalIgnoreCase))
            {
                solution = args[0];
                first = 1;
            }

            Devenv devenv = new Devenv(solution);
            int result = 0;
            for (int i = first; i < args.Length; i++)
            {
                if (!devenv.Run(int.Parse(args[i])))
                {
                    result = 1;
                }
            }
            devenv.Close();
            return result;
        }
    }
}
