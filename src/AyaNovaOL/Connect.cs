namespace AyaNovaOL
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Extensibility;
    using Microsoft.Office.Interop.Outlook;

    /// <summary>
    /// The object for implementing an Add-in.
    /// </summary>
	/// <seealso class='IDTExtensibility2' />
	[GuidAttribute("E40A95F9-61D2-4B47-AF80-54BCC5AC9D7F"), ProgId("AyaNovaOL.Connect")]
	public partial class Connect : IDTExtensibility2
    {

        #region Outlook variables

        private Application m_application;
        private object m_add_in_inst;

        private Inspectors m_inspectors;
        private Explorers m_explorers;

        #endregion

        #region Private fields

        /// <summary>
        /// Open wrappers keyed by their ID. Holding them here keeps each wrapper referenced until
        /// its Closed event removes it.
        /// </summary>
        private Dictionary<Guid, WrapperClass> m_wrappers;

        #endregion

        #region Constructor

        /// <summary>
		/// Implements the constructor for the Add-in object.
		/// </summary>
		public Connect()
        {
        }
        #endregion

    #region Implementation of IDTExtensibility2
    /// <summary>
    /// Implements the OnConnection method of the IDTExtensibility2 interface.
    /// Receives notification that the Add-in is being loaded.
    /// </summary>
    /// <param name="application">
    ///		The host application passes an object to this method.
    ///	</param>
    /// <param name="connectMode">
    ///		The host application passes a constant to this method that 
    ///		indicates how the Add-in is being loaded.
    ///	</param>
    /// <param name="addInInst">
    ///		The host application passes an object to this method that
    ///		represents this Add-in.
    ///	</param>
    /// <param name="custom">
    ///		The host application passes an empty array.
    ///	</param>
    /// <seealso class='IDTExtensibility2' />
    /// 
    public void OnConnection(object application, ext_ConnectMode connectMode,
                             object addInInst, ref Array custom)
        {
            Util.dlog(StringTable.Get(1067));

            // Null if the host object is not an Outlook Application.
            m_application = application as Application;
            m_add_in_inst = addInInst;

            // on startup, startupnext will execute in OnStartupComplete
            if (connectMode != ext_ConnectMode.ext_cm_Startup)
            {
                OnStartupComplete(ref custom);
            }
        }

        /// <summary>
        /// Implements the OnDisconnection method of the IDTExtensibility2 interface.
        /// Receives notification that the Add-in is being unloaded.
        /// </summary>
        /// <param name="disconnectMode">
        ///		The host application passes a constant to this method that 
        ///		indicates how or why the Add-in is being unloaded.
        ///	</param>
        /// <param name="custom">
        /// The host application passes an empty array.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnDisconnection(ext_DisconnectMode disconnectMode,
                                    ref Array custom)
        {
            // On host shutdown the host has already called OnBeginShutdown, so it is called here
            // only for other unloads, to detach the events once.
            if (ext_DisconnectMode.ext_dm_HostShutdown != disconnectMode)
            {
                OnBeginShutdown(ref custom);
            }
        }

        /// <summary>
        /// Implements the OnAddInsUpdate method of the IDTExtensibility2 interface.
        /// This method is not used.
        /// </summary>
        /// <param name="custom">
        /// The host application passes an empty array. </param>	
        /// <seealso class='IDTExtensibility2'/>
        public void OnAddInsUpdate(ref Array custom)
        {
        }

        /// <summary>
        /// Implements the OnBeginShutdown method of the IDTExtensibility2 interface.
        /// Detaches the event handlers.
        /// </summary>
        /// <param name="custom">
        /// The host application passes an empty array.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnBeginShutdown(ref Array custom)
        {
            DetachEvents();
        }

        #endregion

        /// <summary>
        /// Every new folder window gets a wrapper.
        /// </summary>
        void m_explorers_NewExplorer(Explorer explorer)
        {
            explorer_wrapped(explorer);
        }

        void explorer_wrapped(Explorer explorer)
        {
            var explorer_wrapper = new ExplorerWrapper(explorer);
            explorer_wrapper.WrapperClosed+=new WrapperClosedDelegate(wrapper_closed);            
            // Assigning through the indexer replaces an entry with the same ID instead of throwing
            // as Add would.
            m_wrappers[explorer_wrapper.WrapperId] = explorer_wrapper;

        }

        void m_application_NewInspector(Inspector Inspector)
        {
            // Only windows showing a mail item are wrapped; other item types are ignored.
            if (Inspector.CurrentItem is MailItem)
            {
                var inspector_wrapper = new InspectorWrapper(Inspector);
                inspector_wrapper.WrapperClosed+=new WrapperClosedDelegate(wrapper_closed);            
                m_wrappers[inspector_wrapper.WrapperId] = inspector_wrapper;
            }
        }
        /// <summary>
        /// Same steps as m_application_NewInspector.
        /// </summary>
        void m_inspectors_NewInspector(Inspector Inspector)
        {
            if (Inspector.CurrentItem is MailItem)
            {
                var inspector_wrapper = new InspectorWrapper(Inspector);
                inspector_wrapper.WrapperClosed+=new WrapperClosedDelegate(wrapper_closed);            
                m_wrappers[inspector_wrapper.WrapperId] = inspector_wrapper;
            }
        }

        /// <summary>
        /// Remove returns false for an unknown ID, so a repeated Closed event does nothing.
        /// </summary>
        void wrapper_closed(Guid ID)
        {
            m_wrappers.Remove(ID);
        }

    }
}
