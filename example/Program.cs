// The host's part, and no more: a stand-in host with a few records of each kind and a current lookup loads the
// plug-in by its type name, logs on and off, and prints what its Tools menu holds on the way.
using System;
using Act.Framework;
using Act.Framework.Entities;
using Act.Framework.MutableEntities;
using Act.UI;
using Act.UI.Core;

namespace Example
{
    public static class Program
    {
        public const string PluginType = "Keystroke.GUID2Field.MainClass, Keystroke.GUID2Field";

        [STAThread]
        public static void Main()
        {
            ActApplication app = CreateHost();
            IPlugin plugin = (IPlugin)Activator.CreateInstance(Type.GetType(PluginType, true));
            plugin.OnLoad(app);
            Print(app, "Loaded");
            app.Logon();
            Print(app, "After logon");
            app.Logoff();
            Print(app, "After logoff");
            plugin.OnUnLoad();
        }

        // A stand-in host with three records of each kind; the first two of each kind are its current lookup.
        public static ActApplication CreateHost()
        {
            ActFramework framework = new ActFramework();
            ActApplication app = new ActApplication(framework);
            app.ApplicationState.CurrentContactList = AddRecords(framework.Contacts);
            app.ApplicationState.CurrentCompanyList = AddRecords(framework.Companies);
            app.ApplicationState.CurrentGroupList = AddRecords(framework.Groups);
            app.ApplicationState.CurrentOpportunities = AddRecords(framework.Opportunities);
            return app;
        }

        // Two writable fields and a read-only one, and three records, of which the first two are returned.
        private static MutableEntityList AddRecords(EntityManager kind)
        {
            kind.AddField("User 1", 50, false);
            kind.AddField("Record Manager", 50, true);
            kind.AddField("Name", 50, false);
            MutableEntityList lookup = new MutableEntityList(new MutableEntity[] { kind.AddRecord(), kind.AddRecord() });
            kind.AddRecord();
            return lookup;
        }

        private static void Print(ActApplication app, string when)
        {
            CommandBarControl tools = app.Explorer.CommandBarCollection[Explorer.MenuBarKey].ControlCollection[Explorer.ToolsKey];
            Console.WriteLine(when + ": Tools menu holds " + tools.SubItems.Count + " item(s), commands registered: " + app.RegisteredCommands.Count);
            foreach (CommandBarControl item in tools.SubItems)
            {
                Console.WriteLine("  " + item.ID + " (" + item.Text + ")");
            }
        }
    }
}
