/*
 * Add-in extension whose startup checks, in order, that the application hook and then its document
 * can be reached, showing a message box for each result and stopping at the first one missing.
 * Only when both are present does it subscribe to the document's new-document and before-close
 * events, so a failed check leaves no handlers attached.
 */
#pragma warning disable 1591

namespace TestChargementAddIn
{
    public class ExtensionChargement : ESRI.ArcGIS.Desktop.AddIns.Extension
    {
        public ExtensionChargement()
        {
        }

        // Initialisation de l'extension
        protected override void OnStartup()
        {

            // Voir si ArcMap.Application  est present. 
            if (ArcMap.Application == null)
            {
                // Returning here also skips the document check and both event subscriptions.
                System.Windows.Forms.MessageBox.Show("Erreur : ArcMap.Application est nul !!");
                return;
            }
            
            System.Windows.Forms.MessageBox.Show("OK: L'AddIn est chargé normalement. ArcMap.Application : " + ArcMap.Application.Caption.ToString());




            // Voir si ArcMap.Document est present.
            if (ArcMap.Document == null)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : ArcMap.Document est nul !!");
                return;
            }

            System.Windows.Forms.MessageBox.Show("OK : ArcMap.Document non nul");

            // Each read of ArcMap.Events looks up the current document again, so both handlers
            // attach to the document open at startup.
            ArcMap.Events.NewDocument += ArcMap_NewDocument_Event;
            ArcMap.Events.BeforeCloseDocument += ArcMap_BeforeCloseDocument;
        }

        private void ArcMap_NewDocument()
        {
  
        }

        private void ArcMap_NewDocument_Event()
        {
            ArcMap_NewDocument();
        }

        private static bool ArcMap_BeforeCloseDocument()
        {
            ESRI.ArcGIS.Framework.IMessageDialog messageDialog = new ESRI.ArcGIS.Framework.MessageDialogClass();
            // The application's window handle is passed as the dialog's parent. The method returns
            // true only when the user picks Yes to the abort question.
            if (messageDialog.DoModal("BeforeCloseDocument Event", "Abort closing?", "Yes", "No", ArcMap.Application.hWnd) == true)
            {

                return true;
            }

            return false;
        }
    }

}
#pragma warning restore 1591
