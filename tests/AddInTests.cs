using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ArcMapStandIn;
using TestChargementAddIn.Internal;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TestChargementAddIn.Tests
{
    /// <summary>Runs the tests in the order they are written: the statics of the add-in stay for the whole process.</summary>
    public class InDeclarationOrder : ITestCaseOrderer
    {
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
        {
            // Sorts by the method's metadata token, which follows declaration order within the
            // class.
            return testCases.OrderBy(testCase => ((IReflectionMethodInfo)testCase.TestMethod.Method).MethodInfo.MetadataToken);
        }
    }

    [TestCaseOrderer("TestChargementAddIn.Tests.InDeclarationOrder", "TestChargementAddIn.Tests")]
    public class AddInTests
    {
        private static readonly string Config = AppDomain.CurrentDomain.BaseDirectory + "/Config.esaddinx";
        private static readonly ArcMapStandIn.Application App = new ArcMapStandIn.Application();

        /// <summary>Runs the action, answering each dialog that opens; returns the dialogs' messages.</summary>
        private static List<string> Answer(Action action, DialogResult answer = DialogResult.OK)
        {
            var messages = new List<string>();
            // This is a Windows Forms timer, so its ticks run while a modal dialog's message loop
            // is running, every 50 ms.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // The list is copied first because setting DialogResult closes the form and
                // changes OpenForms. Forms already answered are skipped.
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.DialogResult == DialogResult.None).ToList())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Without a msgbox_text field, the first control is read, which is the Label
                    // in MessageDialogClass.
                    messages.Add(text != null ? (string)text.GetValue(form) : form.Controls[0].Text);
                    // With the default OK answer, MessageDialogClass.DoModal returns false, since
                    // only Yes gives true.
                    form.DialogResult = answer;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); }
            return messages;
        }

        private static List<string> Load(object hook, out AddIn addIn)
        {
            // A lambda cannot assign an out parameter, so a captured local carries the result.
            AddIn loaded = null;
            List<string> messages = Answer(() => loaded = new AddIn(Config, hook));
            addIn = loaded;
            return messages;
        }

        [Fact]
        public void InitializeKeepsEveryHookInTheFirstInstance()
        {
            AddIn first, second, third;
            var list = new List<int>();
            Load("premier", out first);
            Load(list, out second);
            Load("second", out third);

            Assert.True(first.Initialized);
            Assert.False(second.Initialized);
            Assert.False(third.Initialized);
            // The string hook from the third load does not replace "premier", yet the List hook
            // from the second load is kept.
            Assert.Equal("premier", AddInStartupObject.GetHook<string>());
            Assert.Same(list, AddInStartupObject.GetHook<List<int>>());
            first.Unload();
            Assert.Null(AddInStartupObject.GetHook<string>());
        }

        [Fact]
        public void StartupReportsTheApplicationAndItsDocument()
        {
            AddIn addIn;
            Assert.Equal(new[] { "Erreur : ArcMap.Application est nul !!" }, Load(new object(), out addIn));
            addIn.Unload();

            string ok = "OK: L'AddIn est chargé normalement. ArcMap.Application : " + App.Caption;
            Document document = App.Document;
            App.Document = null;
            Assert.Equal(new[] { ok, "Erreur : ArcMap.Document est nul !!" }, Load(App, out addIn));
            addIn.Unload();

            App.Document = document;
            Assert.Equal(new[] { ok, "OK : ArcMap.Document non nul" }, Load(App, out addIn));
            addIn.Unload();
        }

        [Fact]
        public void ANewDocumentAsksWhetherToAbortClosing()
        {
            AddIn addIn;
            // A fresh Document has no handlers left from earlier tests.
            App.Document = new Document();
            Load(App, out addIn);
            bool closed = true;

            // Answering Yes aborts the closing, so New returns false. Answering No lets it close.
            Assert.Equal(new[] { "Abort closing?" }, Answer(() => closed = App.Document.New(), DialogResult.Yes));
            Assert.False(closed);
            Assert.Equal(new[] { "Abort closing?" }, Answer(() => closed = App.Document.New(), DialogResult.No));
            Assert.True(closed);
            addIn.Unload();
        }
    }
}
