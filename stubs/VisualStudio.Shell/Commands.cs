// Stand-in for the menu command classes of Visual Studio's Microsoft.VisualStudio.Shell.
using System;
using System.ComponentModel.Design;

namespace Microsoft.VisualStudio.Shell
{
    public class OleMenuCommandService : MenuCommandService
    {
        public OleMenuCommandService(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }
    }

    public class OleMenuCommand : MenuCommand
    {
        public event EventHandler BeforeQueryStatus;

        public OleMenuCommand(EventHandler invokeHandler, CommandID id)
            : base(invokeHandler, id)
        {
        }

        // The shell reads the status before it shows or runs a command, so the package gets its
        // chance to update the command first.
        public override int OleStatus
        {
            get
            {
                if (BeforeQueryStatus != null)
                {
                    BeforeQueryStatus(this, EventArgs.Empty);
                }
                return base.OleStatus;
            }
        }
    }

    public static class VSConstants
    {
        public const int S_OK = 0;
    }
}
