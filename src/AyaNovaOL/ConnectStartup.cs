namespace AyaNovaOL
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Office.Interop.Outlook;

    public partial class Connect
    {
        /// <summary>
        /// Set once the resource resolver is registered; each registration adds a handler, so it
        /// is done once per load of the add-in's assembly.
        /// </summary>
        private static bool s_resolverInitialized;

        /// <summary>
        /// Implements the OnStartupComplete method of the IDTExtensibility2 interface.
        /// Wraps every folder window already open, then every new folder and mail window.
        /// </summary>
        /// <param name="custom">
        /// The host application passes an empty array.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnStartupComplete(ref Array custom)
        {
            if (!s_resolverInitialized)
            {
                ObfusticationAssemblyResolverInitializer.Initialize();
                s_resolverInitialized = true;
            }

            m_wrappers = new Dictionary<Guid, WrapperClass>();
            m_explorers = m_application.Explorers;
            m_inspectors = m_application.Inspectors;

            // Outlook collections are 1-based.
            for (int i = 1; i <= m_explorers.Count; i++)
            {
                explorer_wrapped(m_explorers[i]);
            }

            m_explorers.NewExplorer += new ExplorersEvents_NewExplorerEventHandler(m_explorers_NewExplorer);
            m_inspectors.NewInspector += new InspectorsEvents_NewInspectorEventHandler(m_inspectors_NewInspector);
        }

        /// <summary>
        /// No window opened after this gets a wrapper.
        /// </summary>
        private void DetachEvents()
        {
            if (m_explorers != null)
                m_explorers.NewExplorer -= new ExplorersEvents_NewExplorerEventHandler(m_explorers_NewExplorer);
            if (m_inspectors != null)
                m_inspectors.NewInspector -= new InspectorsEvents_NewInspectorEventHandler(m_inspectors_NewInspector);
            m_explorers = null;
            m_inspectors = null;
        }
    }
}
