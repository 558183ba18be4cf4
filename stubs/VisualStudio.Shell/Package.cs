// Stand-in for Visual Studio's Microsoft.VisualStudio.Shell.Package, which needs WPF as soon as it is
// sited. It holds only what VSSourceIndexingPackage uses: the host sites it with its services, and it
// serves its own menu command service.
using System;
using System.ComponentModel.Design;

namespace Microsoft.VisualStudio.Shell
{
    public abstract class Package : IServiceProvider
    {
        private static IServiceProvider s_globalProvider;
        private IServiceProvider m_site;
        private OleMenuCommandService m_commandService;

        // Called by the host once it has created the package; the package initializes itself only
        // after that, because Initialize asks for the host's services.
        public void SetSite(IServiceProvider site)
        {
            m_site = site;
            s_globalProvider = site;
            Initialize();
        }

        protected virtual void Initialize()
        {
        }

        protected object GetService(Type serviceType)
        {
            if (serviceType == typeof(IMenuCommandService))
            {
                if (m_commandService == null)
                {
                    m_commandService = new OleMenuCommandService(this);
                }
                return m_commandService;
            }
            return m_site == null ? null : m_site.GetService(serviceType);
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return GetService(serviceType);
        }

        public static object GetGlobalService(Type serviceType)
        {
            return s_globalProvider == null ? null : s_globalProvider.GetService(serviceType);
        }
    }
}
