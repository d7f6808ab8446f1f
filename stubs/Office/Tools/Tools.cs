// Stands in for the VSTO runtime (Microsoft.Office.Tools): the add-in base with its Startup and
// Shutdown events, and the factory that hands out the ribbon factory. A host (stubs/OfficeHost, a
// test) plays Office's part: it creates the add-in, calls OnStartup(), creates the ribbon, OnLoad().
using System;

namespace Microsoft.Office.Tools
{
    public class AddInBase
    {
        public event EventHandler Startup;

        public event EventHandler Shutdown;

        /// <summary>Raises Startup, as Office does once the add-in is loaded.</summary>
        public void OnStartup()
        {
            if (Startup != null) Startup(this, EventArgs.Empty);
        }

        /// <summary>Raises Shutdown, as Office does when it unloads the add-in.</summary>
        public void OnShutdown()
        {
            if (Shutdown != null) Shutdown(this, EventArgs.Empty);
        }
    }

    public class Factory
    {
        private readonly Ribbon.RibbonFactory ribbonFactory = new Ribbon.RibbonFactory();

        /// <summary>The one ribbon factory of this add-in (it also keeps the ribbons created with it).</summary>
        public Ribbon.RibbonFactory GetRibbonFactory()
        {
            return ribbonFactory;
        }
    }
}
