// Stand-in for ArcMap itself: an application with its document, and the loading of an add-in.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Framework;

namespace ArcMapStandIn
{
    public class Application : IApplication, IMxApplication
    {
        public string Caption { get { return "ArcMap (stand-in)"; } }
        /// <summary>The open document; ArcMap starts with one.</summary>
        public Document Document { get; set; } = new Document();
        object IApplication.Document { get { return Document; } }
        public int hWnd { get { return 0; } }
    }

    public class Document : IMxDocument, IDocumentEvents_Event
    {
        public event Action NewDocument;
        public event Func<bool> BeforeCloseDocument;

        /// <summary>Asks for a new document; returns true when this one was closed, false when a handler kept it.</summary>
        public bool New()
        {
            if (BeforeCloseDocument != null && BeforeCloseDocument.GetInvocationList().Cast<Func<bool>>().Any(handler => handler()))
                return false;
            NewDocument?.Invoke();
            return true;
        }
    }

    /// <summary>An add-in loaded from its Config.esaddinx, as ArcMap does.</summary>
    public class AddIn
    {
        private readonly AddInEntryPoint startupObject;
        /// <summary>What the startup object's Initialize returned.</summary>
        public bool Initialized { get; }

        public AddIn(string config, object hook)
        {
            XElement addIn = XDocument.Load(config).Root.Elements().Single(e => e.Name.LocalName == "AddIn");
            Assembly library = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(config)), (string)addIn.Attribute("library")));
            startupObject = (AddInEntryPoint)Activator.CreateInstance(library.GetTypes().Single(t => t.IsDefined(typeof(StartupObjectAttribute))));
            Initialized = startupObject.CallInitialize(hook);
            foreach (XElement extension in addIn.Descendants().Where(e => e.Name.LocalName == "Extension" && (bool?)e.Attribute("autoLoad") == true))
                ((Extension)library.CreateInstance((string)addIn.Attribute("namespace") + "." + (string)extension.Attribute("class"))).CallOnStartup();
        }

        public void Unload()
        {
            startupObject.CallShutdown();
        }
    }

    public static class Program
    {
        /// <summary>ArcMap.exe &lt;path of Config.esaddinx&gt;</summary>
        [STAThread]
        public static void Main(string[] args)
        {
            var application = new Application();
            Console.WriteLine("ArcMap: application started, caption \"" + application.Caption + "\"");
            var addIn = new AddIn(args[0], application);
            Console.WriteLine("ArcMap: add-in loaded, initialized: " + addIn.Initialized);
            Console.WriteLine(application.Document.New() ? "ArcMap: new document, the previous one was closed" : "ArcMap: new document refused, the document was kept");
            addIn.Unload();
            Console.WriteLine("ArcMap: add-in unloaded");
        }
    }
}
