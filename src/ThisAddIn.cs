/*
 * Fixed add-in metadata exposed as constant string properties, together with a string extension
 * method that wraps an ID in a UID object and a nested class listing the add-in's component IDs.
 */
namespace TestChargementAddIn
{
    /// <summary>
    /// AddIn informations.
    /// </summary>
    internal static class ThisAddIn
    {
        #region AddIn informations
        internal static string Name
        {
            get { return "TestChargementAddIn"; }
        }

        internal static string AddInID
        {
            get { return "{b60275b3-d9ad-48fe-90ad-d7f43adfbb6c}"; }
        }

        internal static string Company
        {
            get { return "Selnerix"; }
        }

        internal static string Version
        {
            get { return "1.0"; }
        }

        internal static string Description
        {
            get { return "C'est un test sur le chargement d'un AddIn."; }
        }

        internal static string Author
        {
            get
            {
                return "obrinix";
            }
        }

        internal static string Date
        {
            get
            {
                return "18/06/2014";
            }
        }

        #endregion
        #region UID ToUID extension method
        /// <summary>
        /// Builds a new UIDClass for each call and stores the given text as its Value, so
        /// ThisAddIn.IDs.ExtensionChargement.ToUID() yields a UID carrying that component ID
        /// string.
        /// </summary>
        internal static ESRI.ArcGIS.esriSystem.UID ToUID(this string id)
        {
            ESRI.ArcGIS.esriSystem.UID uidClass = new ESRI.ArcGIS.esriSystem.UIDClass();
            uidClass.Value = id;
            return uidClass;
        }

        #endregion

        #region Category ID
        /// <summary>
        /// A list of the add-in's components (and a reference to their IDs).
        /// </summary>
        internal class IDs
        {
            /// <summary>
            /// A plain text ID rather than a GUID; it can be turned into a UID through ToUID.
            /// </summary>
            internal static string ExtensionChargement
            {
                get { return "Selnerix_TestChargementAddIn_ExtensionChargement"; }
            }
        }
        #endregion
    }
}
