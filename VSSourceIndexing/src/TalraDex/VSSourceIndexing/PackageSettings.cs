/*
 * Acts as an in-memory store for one settings category of a Visual Studio package, implementing
 * both the settings writer and reader interfaces. LoadSettings has the package export the category
 * into this object, which fills the typed dictionaries and CategoryVersion through the Write
 * methods. SaveSettings has the package import the category back, pulling values through the Read
 * methods. Callers therefore call LoadSettings, change the dictionaries, then call SaveSettings.
 * The constructor loads the package through the shell service and throws unless it implements
 * IVsUserSettings.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Shell;

namespace TalraDex.VSSourceIndexing
{
    public class PackageSettings : IVsSettingsWriter, IVsSettingsReader
    {
        public struct CatVersion
        {
            public int Major;
            public int Minor;
            public int Build;
            public int Revision;
        }

        private IVsUserSettings m_packageSettings;
        private string m_catGuid;

        /// <summary>
        /// Keyed by setting name; a Write call overwrites any earlier value under that name, and
        /// the matching Read call returns it.
        /// </summary>
        public Dictionary<string, int> Bools = new Dictionary<string, int>();
        public Dictionary<string, string> Strings = new Dictionary<string, string>();
        public Dictionary<string, int> Longs = new Dictionary<string, int>();
        public Dictionary<string, byte[]> Bytes = new Dictionary<string, byte[]>();
        /// <summary>
        /// This is a field, not a property, so WriteCategoryVersion changes the stored struct's
        /// members in place.
        /// </summary>
        public CatVersion CategoryVersion = new CatVersion();
        private Dictionary<string, uint> m_errors = new Dictionary<string, uint>();

        public PackageSettings(string packageGuid, string catGuid)
        {
            m_catGuid = catGuid;
            IVsShell shell = Package.GetGlobalService(typeof(IVsShell)) as IVsShell;
            Guid packageId = new Guid(packageGuid);
            IVsPackage package = null;
            // If loading fails, or the package lacks IVsUserSettings, m_packageSettings stays null
            // and the constructor throws, so the other methods use it without a null check.
            if (shell.LoadPackage(ref packageId, out package) == VSConstants.S_OK)
            {
                m_packageSettings = package as IVsUserSettings;
            }

            if (m_packageSettings == null)
            {
                throw new System.ArgumentException("Invalid package GUID");
            }
        }

        public void LoadSettings()
        {
            // During export the package is the writer, so it drives the Write callbacks below.
            m_packageSettings.ExportSettings(m_catGuid, this);
        }

        public void SaveSettings()
        {
            int iresult = 0;
            // During import the package reads its values from this object through the Read
            // callbacks; the value returned in iresult is not examined.
            m_packageSettings.ImportSettings(m_catGuid, this, 0, ref iresult);
        }

        public int ReportError(string pszError, uint dwErrorType)
        {
            // Errors are keyed by message, so a repeated message keeps only its latest type.
            m_errors[pszError] = dwErrorType;
            return VSConstants.S_OK;
        }

        public int WriteCategoryVersion(int nMajor, int nMinor, int nBuild, int nRevision)
        {
            CategoryVersion.Major = nMajor;
            CategoryVersion.Minor = nMinor;
            CategoryVersion.Build = nBuild;
            CategoryVersion.Revision = nRevision;
            return VSConstants.S_OK;
        }

        public int WriteSettingAttribute(string pszSettingName, string pszAttributeName, string pszSettingValue)
        {
            System.Diagnostics.Debugger.Break();
            return VSConstants.S_OK;
        }

        public int WriteSettingBoolean(string pszSettingName, int fSettingValue)
        {
            Bools[pszSettingName] = fSettingValue;
            return VSConstants.S_OK;
        }

        public int WriteSettingBytes(string pszSettingName, byte[] pSettingValue, int lDataLength)
        {
            // The value is copied into a fresh array of lDataLength bytes, so the stored value
            // does not share the caller's buffer.
            byte[] newBytes = new byte[lDataLength];
            pSettingValue.CopyTo(newBytes, 0);
            Bytes[pszSettingName] = newBytes;
            return VSConstants.S_OK;
        }

        public int WriteSettingLong(string pszSettingName, int lSettingValue)
        {
            Longs[pszSettingName] = lSettingValue;
            return VSConstants.S_OK;
        }

        public int WriteSettingString(string pszSettingName, string pszSettingValue)
        {
            Strings[pszSettingName] = pszSettingValue;
            return VSConstants.S_OK;
        }

        public int WriteSettingXml(object pIXMLDOMNode)
        {
            System.Diagnostics.Debugger.Break();
            return VSConstants.S_OK;
        }

        public int WriteSettingXmlFromString(string szXML)
        {
            System.Diagnostics.Debugger.Break();
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Returns what WriteCategoryVersion stored, or all zeros if no export has run.
        /// </summary>
        public int ReadCategoryVersion(out int pnMajor, out int pnMinor, out int pnBuild, out int pnRevision)
        {
            pnMajor = CategoryVersion.Major;
            pnMinor = CategoryVersion.Minor;
            pnBuild = CategoryVersion.Build;
            pnRevision = CategoryVersion.Revision;
            return VSConstants.S_OK;
        }

        public int ReadFileVersion(out int pnMajor, out int pnMinor, out int pnBuild, out int pnRevision)
        {
            pnMajor = 0;
            pnMinor = 0;
            pnBuild = 0;
            pnRevision = 0;
            return VSConstants.S_OK;
        }

        public int ReadSettingAttribute(string pszSettingName, string pszAttributeName, out string pbstrSettingValue)
        {
            pbstrSettingValue = "";
            System.Diagnostics.Debugger.Break();
            return VSConstants.S_OK;
        }

        public int ReadSettingBoolean(string pszSettingName, out int pfSettingValue)
        {
            // A missing name reads as 0 with S_OK, so the package cannot tell an absent setting
            // from a stored zero. The long and string readers follow the same rule, returning 0
            // and "".
            if (Bools.ContainsKey(pszSettingName))
            {
                pfSettingValue = Bools[pszSettingName];
            }
            else
            {
                pfSettingValue = 0;
            }
            return VSConstants.S_OK;
        }

        public int ReadSettingBytes(string pszSettingName, ref byte pSettingValue, out int plDataLength, int lDataMax)
        {
            plDataLength = 1;
            pSettingValue = 0;
            return VSConstants.S_OK;
        }

        public int ReadSettingLong(string pszSettingName, out int plSettingValue)
        {
            if (Longs.ContainsKey(pszSettingName))
            {
                plSettingValue = Longs[pszSettingName];
            }
            else
            {
                plSettingValue = 0;
            }
            return VSConstants.S_OK;
        }

        public int ReadSettingString(string pszSettingName, out string pbstrSettingValue)
        {
            if (Strings.ContainsKey(pszSettingName))
            {
                pbstrSettingValue = Strings[pszSettingName];
            }
            else
            {
                pbstrSettingValue = "";
            }
            return VSConstants.S_OK;
        }

        public int ReadSettingXml(string pszSettingName, out object ppIXMLDOMNode)
        {
            System.Diagnostics.Debugger.Break();
            ppIXMLDOMNode = null;
            return VSConstants.S_OK;
        }

        public int ReadSettingXmlAsString(string pszSettingName, out string pbstrXML)
        {
            System.Diagnostics.Debugger.Break();
            pbstrXML = "";
            return VSConstants.S_OK;
        }
    }
}
