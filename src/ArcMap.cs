using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;

namespace TestChargementAddIn
{
    /// <summary>
    /// Provide easier access to the application, its document and the document events.
    /// </summary>
    internal static class ArcMap
    {
        #region Private properties
        private static IApplication s_app = null;
        private static IDocumentEvents_Event s_docEvent;
        #endregion
        #region Public properties
        /// <summary>
        /// The application of the add-in.
        /// </summary>
        public static IApplication Application
        {
            get
            {
                // Looks up the hook lazily and caches it; while the lookup yields null, every read
                // retries.
                if (s_app == null)
                    s_app = Internal.AddInStartupObject.GetHook<IMxApplication>() as IApplication;
                return s_app;
            }
        }
        /// <summary>
        /// The document of the current application of the add-in.
        /// </summary>
        public static IMxDocument Document
        {
            get
            {
                // Returns null instead of throwing when no application hook is available.
                if (Application != null)
                    return Application.Document as IMxDocument;
                else
                    return null;
            }
        }
        /// <summary>
        /// Properties to access other useful objects using the Application.
        /// </summary>
        public static IMxApplication ThisApplication{get{return Application as IMxApplication;}}
        /// <summary>
        /// Cast of the same application object; null when it does not implement the interface.
        /// </summary>
        public static IDockableWindowManager DockableWindowManager { get { return Application as IDockableWindowManager; } }
        /// <summary>
        /// Access to the document events, like the BeforeCloseDocument event.
        /// </summary>
        /// <example>
        /// <code>ArcMap.Events.BeforeCloseDocument</code>
        /// </example>
        public static IDocumentEvents_Event Events
        {
            // Re-read on every access, so the cached field always follows the current document
            // rather than an earlier one.
            get { s_docEvent = Document as IDocumentEvents_Event; return s_docEvent; }
        }
        #endregion
    }
}
