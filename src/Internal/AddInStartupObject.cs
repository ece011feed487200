using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ESRI.ArcGIS.Desktop.AddIns;

namespace TestChargementAddIn.Internal
{
    /// <summary>
    /// An instance of this class acts as the entry point for the add-in.
    /// The hooks of the add-in are also tracked.
    /// </summary>
    /// <example>
    /// Access the logical object hook with code like this (IApplication is the interface that describes what to expect from the hook):
    /// <code>
    /// IApplication app = Internal.AddInStartupObject.GetHook&lt;IApplication&gt;();
    /// if (app == null)
    ///     return;
    /// </code>
    /// </example>
    [StartupObjectAttribute]
    [DebuggerNonUserCode()]
    public sealed class AddInStartupObject : AddInEntryPoint
    {
        // The first instance initialized is kept as the singleton and
        // stores every hook passed to the add-in.
        private static AddInStartupObject _sAddInHostManager = null;
        List<object> m_addinHooks;

        /// <summary>
        /// Constructor required by the add-in framework for classes that extend AddInEntryPoint.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AddInStartupObject()
        {
        }

        /// <summary>
        /// Called by the add-in host for new shared AddIn instances when the AddIn is being loaded
        /// </summary>
        /// <remarks>
        /// Tracks whether this is the first time Initialize is called (to make this a singleton basically)
        /// and keeps all the hooks of the Add-In.
        /// </remarks>
        /// <param name="hook">A valid add-in hook.</param>
        /// <returns>True if AddIn was loaded; False otherwise.</returns>
        [DebuggerNonUserCode()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool Initialize(object hook)
        {
            bool bInit = false;
            // Only the first instance becomes the keeper of hooks and is the only one to report a
            // successful load.
            if (_sAddInHostManager == null)
            {
                _sAddInHostManager = this;
                m_addinHooks = new List<object>();
                // The first hook is stored on this instance; later hooks go to the kept instance,
                // not to the caller.
                m_addinHooks.Add(hook);
                bInit = true;
            }
            else
            {
                // Contains compares references by default, so the same hook object is stored only
                // once.
                if (!_sAddInHostManager.m_addinHooks.Contains(hook))
                {
                    _sAddInHostManager.m_addinHooks.Add(hook);
                }
            }
            // Later calls return false even though their hooks were still recorded.
            return bInit;
        }

        /// <summary>
        /// Called when unloading the Add-In
        /// </summary>
        /// <remarks>
        /// Nullifies the static member that was set during Initialize().
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        protected override void Shutdown()
        {
            //We are being unloaded, so we 
            //clear all our hooks.
            _sAddInHostManager = null;
            // After shutdown GetHook returns null until Initialize runs again, but ArcMap keeps
            // its cached application reference.
            m_addinHooks = null;
        }

        /// <summary>
        /// Global method that allows to get a hook of the add-in implementing the given interface.
        /// </summary>
        /// <typeparam name="T">The interface being queryied.</typeparam>
        /// <returns>
        /// The instance of the hook or null if the hook doesn't exist or doesn't inherit/implement the interface.
        /// </returns>        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        internal static T GetHook<T>() where T : class
        {
            if (_sAddInHostManager != null)
            {
                // Hooks are searched in insertion order, so the first one matching T wins.
                foreach (object hook in _sAddInHostManager.m_addinHooks)
                {
                    // The is test rules out null and any hook of the wrong type before the cast.
                    if (hook is T)
                        return hook as T;
                }
            }
            return null;
        }
        /// <summary>
        /// Accessor for the class instance.
        /// </summary>
        /// <returns>The instance of this class.</returns>
        public static AddInStartupObject GetThis()
        {
            // Null before the first Initialize call and after Shutdown.
            return _sAddInHostManager;
        }


    }
}
