/*
 * Base for wrappers that announce their own teardown. Each instance gets a new Guid at
 * construction, and a subclass calls DoClosed to raise WrapperClosed with that id, so listeners
 * know which wrapper closed.
 */
using System;
using Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;
using System.Windows.Forms;

namespace AyaNovaOL
{
    internal abstract class WrapperClass
    {
        public event WrapperClosedDelegate WrapperClosed;
        public WrapperClass()
        {
            WrapperId = Guid.NewGuid();
        }

        public Guid WrapperId{get; private set;}
        protected void DoClosed()
        {
            if (WrapperClosed != null)
            {
                WrapperClosed( WrapperId );
            }
        }
    }

}
