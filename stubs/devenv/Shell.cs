// Part of the stand-in for Visual Studio: the shell service that loads packages, and the debugger's
// package with the symbol settings it exports and imports.
using System;
using Microsoft.VisualStudio.Shell.Interop;

namespace Devenv
{
    internal class ShellStandIn
    {
        // The debugger's package, as the settings dialog names it
        public static readonly Guid DebuggerPackage = new Guid("C9DD4A57-47FB-11D2-83E7-00C04F9902C1");
        private const int E_FAIL = unchecked((int)0x80004005);

        private DebuggerSettings m_debugger;

        public ShellStandIn(DebuggerSettings debugger)
        {
            m_debugger = debugger;
        }

        public int LoadPackage(ref Guid guidPackage, out IVsPackage ppPackage)
        {
            if (guidPackage != DebuggerPackage)
            {
                ppPackage = null;
                return E_FAIL;
            }
            ppPackage = (IVsPackage)StandIn.Wrap(m_debugger, typeof(IVsPackage), typeof(IVsUserSettings));
            return 0;
        }
    }

    /// <summary>
    /// The debugger's symbol settings, kept for the run.
    /// </summary>
    public class DebuggerSettings
    {
        public string SymbolPath = "";
        public string SymbolPathState = "";
        public int UseSourceServer;

        public int ExportSettings(string pszCategoryGUID, IVsSettingsWriter pSettings)
        {
            pSettings.WriteSettingString("SymbolPath", SymbolPath);
            pSettings.WriteSettingString("SymbolPathState", SymbolPathState);
            pSettings.WriteSettingLong("UseSourceServer", UseSourceServer);
            return 0;
        }

        public int ImportSettings(string pszCategoryGUID, IVsSettingsReader pSettings, uint flags, out int pfRestartRequired)
        {
            pSettings.ReadSettingString("SymbolPath", out SymbolPath);
            pSettings.ReadSettingString("SymbolPathState", out SymbolPathState);
            pSettings.ReadSettingLong("UseSourceServer", out UseSourceServer);
            pfRestartRequired = 0;
            return 0;
        }
    }
}
