using System;
using System.Reflection;
using System.Windows.Forms;
using Act.UI;
using Act.UI.Core;
using Example;
using Keystroke.GUID2Field.Forms;
using Localization;
using Xunit;

namespace Keystroke.GUID2Field.Tests
{
    public class MainClassTests
    {
        // The plug-in as its host creates it: by its type name.
        internal static MainClass Load(ActApplication app)
        {
            // With throwOnError true, a type name that cannot be resolved throws instead of giving
            // null.
            MainClass plugin = (MainClass)Activator.CreateInstance(Type.GetType(Program.PluginType, true));
            plugin.OnLoad(app);
            return plugin;
        }

        // Goes on where ACTApp_AfterLogon goes on once licensed, with the same arguments; nothing passes QLicenseManager.
        internal static void CreateCommand(MainClass plugin)
        {
            // This binds the instance method COMMANDLaunch by name; CreateDelegate throws
            // ArgumentException if it does not fit CommandHandler.
            CommandHandler launch = (CommandHandler)Delegate.CreateDelegate(typeof(CommandHandler), plugin, "COMMANDLaunch");
            typeof(MainClass).GetMethod("CreateCommand", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(plugin, new object[] { LocalizedStrings.GetStringKey48(), LocalizedStrings.GetStringKey24(), launch });
        }

        internal static CommandBarControl Tools(ActApplication app)
        {
            return app.Explorer.CommandBarCollection[Explorer.MenuBarKey].ControlCollection[Explorer.ToolsKey];
        }

        [Fact]
        public void WithoutALicenceLogonAddsNoCommandAndLogoffRaisesNoError()
        {
            ActApplication app = Program.CreateHost();
            MainClass plugin = Load(app);

            // An error at logon would wait in a message box.
            new User().Run(app.Logon);
            // Unlicensed, logon neither registers a command nor adds a button.
            Assert.Empty(app.RegisteredCommands);
            Assert.Empty(Tools(app).SubItems);

            app.Logoff();
            plugin.OnUnLoad();
            Assert.Empty(Tools(app).SubItems);
        }

        [Fact]
        public void TheCommandIsOneTextButtonUnderToolsUntilLogoff()
        {
            ActApplication app = Program.CreateHost();
            MainClass plugin = Load(app);
            CreateCommand(plugin);
            // The second call checks that creating the command twice still leaves one button and
            // one registered ID.
            CreateCommand(plugin);

            CommandBarControl button = Assert.Single(Tools(app).SubItems);
            Assert.Equal(LocalizedStrings.GetStringKey48(), button.ID);
            Assert.Equal(LocalizedStrings.GetStringKey24(), button.Text);
            Assert.Equal(CommandBarControl.ItemDisplayStyle.TextOnly, button.DisplayStyle);
            Assert.Equal(new[] { LocalizedStrings.GetStringKey48() }, app.RegisteredCommands);

            // Logoff raises BeforeLogoff, and the plug-in is expected to remove its button and
            // revoke its command then.
            app.Logoff();
            Assert.Empty(Tools(app).SubItems);
            Assert.Empty(app.RegisteredCommands);
        }

        [Fact]
        public void TheCommandAsksForTheKindAndOpensTheFormForIt()
        {
            ActApplication app = Program.CreateHost();
            CreateCommand(Load(app));
            CommandBarControl button = Assert.Single(Tools(app).SubItems);

            MainClass.MessageBoxChoices opened = MainClass.MessageBoxChoices.NULL;
            // The kind's button is found by its text, and the form that opens is expected to carry
            // that kind in CurrentChoice.
            new User()
                .On<SelectionMessageBox>(box => User.Find<Button>(box, "Groups").PerformClick())
                .On<AddonForm>(form =>
                {
                    opened = User.Field<MainClass.MessageBoxChoices>(form, "CurrentChoice");
                    form.Close();
                })
                .Run(() => app.Click(button));
            Assert.Equal(MainClass.MessageBoxChoices.Groups, opened);

            // Closed without a choice, no form opens: one would be left waiting.
            new User().On<SelectionMessageBox>(box => box.Close()).Run(() => app.Click(button));
        }
    }
}
