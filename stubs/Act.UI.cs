// Stand-in for the CRM host's user interface API (Act.UI, Act.UI.Core). The host is a whole desktop program and
// is not rebuilt here: this keeps its application object, its menu bar and its registered commands in memory, with
// the members that the plug-in calls and the few that the host's own part needs (logon, logoff, clicking a command).
using System;
using System.Collections.Generic;
using System.Drawing;
using Act.Framework;
using Act.Framework.MutableEntities;
using Act.UI.Core;

namespace Act.UI
{
    // What the host loads: it calls OnLoad with its application, and OnUnLoad when it lets the plug-in go.
    public interface IPlugin
    {
        void OnLoad(ActApplication ACTApp);
        void OnUnLoad();
    }

    public delegate void CommandHandler(string args);

    public enum RegisterType
    {
        Contact,
    }

    public class ActApplication
    {
        private readonly Dictionary<string, CommandHandler> commands = new Dictionary<string, CommandHandler>();

        public ActApplication(ActFramework actFramework)
        {
            ActFramework = actFramework;
            ApplicationState = new ApplicationState();
            CurrentView = new View();
            Explorer = new Explorer();
        }

        public event EventHandler AfterLogon;

        public event EventHandler BeforeLogoff;

        public ActFramework ActFramework { get; private set; }

        public ApplicationState ApplicationState { get; private set; }

        public View CurrentView { get; private set; }

        public Explorer Explorer { get; private set; }

        public ICollection<string> RegisteredCommands
        {
            get { return commands.Keys; }
        }

        public void RegisterCommand(string commandId, CommandHandler handler, RegisterType registerType)
        {
            commands[commandId] = handler;
        }

        // Revoking a command that was never registered is no error.
        public void RevokeCommand(string commandId)
        {
            commands.Remove(commandId);
        }

        public void Logon()
        {
            if (AfterLogon != null)
            {
                AfterLogon(this, EventArgs.Empty);
            }
        }

        public void Logoff()
        {
            if (BeforeLogoff != null)
            {
                BeforeLogoff(this, EventArgs.Empty);
            }
        }

        // A click on a menu button runs the command registered under the button's ID.
        public void Click(CommandBarControl button)
        {
            commands[button.ID](string.Empty);
        }
    }

    // The current lookup of each record kind; null where the user has none.
    public class ApplicationState
    {
        public MutableEntityList CurrentContactList { get; set; }

        public MutableEntityList CurrentCompanyList { get; set; }

        public MutableEntityList CurrentGroupList { get; set; }

        public MutableEntityList CurrentOpportunities { get; set; }
    }

    public class View
    {
        // The stand-in has no screen: there is nothing to draw again.
        public void RefreshView()
        {
        }
    }

    // The host's main window: its menu bar holds a Tools control from the start.
    public class Explorer
    {
        public const string MenuBarKey = "MenuBar";

        public const string ToolsKey = "Tools";

        public Explorer()
        {
            CommandBarCollection = new CommandBarCollection(new CommandBar(MenuBarKey, new CommandBarControl(ToolsKey, ToolsKey)));
        }

        public CommandBarCollection CommandBarCollection { get; private set; }
    }
}

namespace Act.UI.Core
{
    public class CommandBarControl
    {
        public enum ItemDisplayStyle
        {
            ImageAndText,
            TextOnly,
        }

        private readonly List<CommandBarControl> subItems = new List<CommandBarControl>();

        public CommandBarControl(string id, string text)
        {
            ID = id;
            Text = text;
        }

        public string ID { get; private set; }

        public string Text { get; private set; }

        public ItemDisplayStyle DisplayStyle { get; set; }

        public Image Icon { get; set; }

        public IList<CommandBarControl> SubItems
        {
            get { return subItems.AsReadOnly(); }
        }

        public void AddSubItem(CommandBarControl item)
        {
            subItems.Add(item);
        }

        // Removing an item that is not there is no error.
        public void RemoveSubItem(CommandBarControl item)
        {
            subItems.Remove(item);
        }

        // The first of these controls, or of the items below them, with that ID; null when there is none.
        internal static CommandBarControl Find(IEnumerable<CommandBarControl> controls, string id)
        {
            foreach (CommandBarControl control in controls)
            {
                CommandBarControl found = control.ID == id ? control : Find(control.subItems, id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    // The tool tip and the tag are kept by the host's own menu only, not by this stand-in.
    public class CommandBarButton : CommandBarControl
    {
        public CommandBarButton(string name, string text, Image icon, string id, string toolTipText, object tag) : base(id, text)
        {
            Icon = icon;
        }
    }

    public class CommandBar
    {
        public CommandBar(string key, params CommandBarControl[] controls)
        {
            Key = key;
            ControlCollection = new ControlCollection(controls);
        }

        public string Key { get; private set; }

        public ControlCollection ControlCollection { get; private set; }
    }

    public class ControlCollection
    {
        private readonly CommandBarControl[] controls;

        public ControlCollection(CommandBarControl[] controls)
        {
            this.controls = controls;
        }

        // A control of the bar, or a button anywhere below it, by its ID; null when there is none.
        public CommandBarControl this[string id]
        {
            get { return CommandBarControl.Find(controls, id); }
        }
    }

    public class CommandBarCollection
    {
        private readonly CommandBar[] bars;

        public CommandBarCollection(params CommandBar[] bars)
        {
            this.bars = bars;
        }

        public CommandBar this[string key]
        {
            get { return Array.Find(bars, bar => bar.Key == key); }
        }
    }
}
