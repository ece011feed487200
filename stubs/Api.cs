// Stand-in for the ArcGIS Desktop API: only the types and members that the add-in uses.
using System;
using System.Windows.Forms;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>Marks the class that ArcMap creates first and initializes with its hook.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
    }

    public abstract class AddInEntryPoint
    {
        protected virtual bool Initialize(object hook) { return true; }
        protected virtual void Shutdown() { }
        internal bool CallInitialize(object hook) { return Initialize(hook); }
        internal void CallShutdown() { Shutdown(); }
    }

    public abstract class Extension
    {
        protected virtual void OnStartup() { }
        internal void CallOnStartup() { OnStartup(); }
    }
}

namespace ESRI.ArcGIS.Framework
{
    public interface IApplication
    {
        string Caption { get; }
        object Document { get; }
        int hWnd { get; }
    }

    public interface IDocumentEvents_Event
    {
        event Action NewDocument;
        /// <summary>A handler that returns true stops the closing.</summary>
        event Func<bool> BeforeCloseDocument;
    }

    public interface IDockableWindowManager
    {
    }

    public interface IMessageDialog
    {
        bool DoModal(string title, string message, string yesText, string noText, int hWnd);
    }

    public class MessageDialogClass : IMessageDialog
    {
        /// <summary>Shows a modal dialog; true when its first button is chosen.</summary>
        public bool DoModal(string title, string message, string yesText, string noText, int hWnd)
        {
            using (var form = new Form { Text = title, Width = 260, Height = 120 })
            {
                form.Controls.Add(new Label { Text = message, Dock = DockStyle.Top });
                form.Controls.Add(new Button { Text = yesText, DialogResult = DialogResult.Yes, Left = 40, Top = 40 });
                form.Controls.Add(new Button { Text = noText, DialogResult = DialogResult.No, Left = 140, Top = 40 });
                return form.ShowDialog() == DialogResult.Yes;
            }
        }
    }
}

namespace ESRI.ArcGIS.ArcMapUI
{
    public interface IMxApplication
    {
    }

    public interface IMxDocument
    {
    }
}

namespace ESRI.ArcGIS.esriSystem
{
    public interface UID
    {
        object Value { get; set; }
    }

    public class UIDClass : UID
    {
        public object Value { get; set; }
    }
}
