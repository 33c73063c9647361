/*
 * Adds a plug-in command to the host application for each logged-on session. After logon, if the
 * license manager reports completion, it registers a command handler and adds a text-only button
 * under a parent control in the Tools command bar. Before logoff it revokes that command and
 * removes the button. The command ID is a separated string, and the text before its last separator
 * names the parent control. Running the command asks for a record type, then opens AddonForm
 * modally for that type.
 */
using System;
using System.Windows.Forms;
using Act.UI;
using Act.UI.Core;
using PelteVik.GUID2Field;
using Keystroke.GUID2Field.Forms;
using Localization;

namespace Keystroke.GUID2Field {
    public class MainClass : IPlugin {
        #region Initialise
        private ActApplication ACTApp = null;

        private AddonForm _addonForm;
        
        /// <summary>
        /// Only stores the application and subscribes to the session events, so no command bar is
        /// touched until a user logs on.
        /// </summary>
        public void OnLoad(ActApplication ACTApp) {
            #region Licensed Addon
            this.ACTApp = ACTApp;
            ACTApp.AfterLogon += new EventHandler(ACTApp_AfterLogon);
            ACTApp.BeforeLogoff += new EventHandler(ACTApp_BeforeLogoff);
            #endregion
        }

        #region General Events

        private void ACTApp_AfterLogon(object sender, EventArgs e) {
            try {
                QLicenseManager license = QLicenseManager.GetInstance;
                // Without a completed license, no command is added and the button never appears in
                // that session.
                if (!license.IsCompleted)
                    return;
                CreateCommand(LocalizedStrings.GetStringKey48(), LocalizedStrings.GetStringKey24(), COMMANDLaunch);
            } catch (Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }

        private void ACTApp_BeforeLogoff(object sender, EventArgs e) {
            DeleteCommand(LocalizedStrings.GetStringKey48());
        }

        private void CreateCommand(string strContextItemID, string strName, CommandHandler Command) {
            // Removing an existing entry first keeps repeated logons from adding a second button
            // with the same ID.
            if(HasCommand(strContextItemID)) {
                DeleteCommand(strContextItemID);
            }
            string BarName = GetCommandDotName(strContextItemID);
            CommandBarControl parentControl = ACTApp.Explorer.CommandBarCollection[Reflector.GetString<Resources>(r=>r.menu_P_Tools)].ControlCollection[BarName];
            CommandBarButton CmdBarButton = new CommandBarButton(strName, strName, null, strContextItemID, null, null);
            CmdBarButton.DisplayStyle = CommandBarControl.ItemDisplayStyle.TextOnly;
            CmdBarButton.Icon = null;
            ACTApp.RegisterCommand(strContextItemID, Command, RegisterType.Contact);
            parentControl.AddSubItem(CmdBarButton);
        }

        private bool HasCommand(string strContextItemID) {
            return ACTApp.Explorer.CommandBarCollection[Reflector.GetString<Resources>(r=>r.menu_P_Tools)].ControlCollection[strContextItemID] != null;
        }

        private string GetCommandDotName(string strContextItemID) {
            // If the separator is absent, LastIndexOf returns -1 and Substring throws
            // ArgumentOutOfRangeException.
            return strContextItemID.Substring(0, strContextItemID.LastIndexOf(Reflector.GetString<Resources>(r=>r.dotstring)));
        }

        private void DeleteCommand(string strContextItemID) {
            // The command is revoked before its button is detached from the parent control found
            // through GetCommandDotName.
            ACTApp.RevokeCommand(strContextItemID);
            CommandBarControl barButton = ACTApp.Explorer.CommandBarCollection[Reflector.GetString<Resources>(r=>r.menu_P_Tools)].ControlCollection[strContextItemID];
            ACTApp.Explorer.CommandBarCollection[Reflector.GetString<Resources>(r=>r.menu_P_Tools)].ControlCollection[GetCommandDotName(strContextItemID)].RemoveSubItem(barButton);
        }
        #endregion
        #endregion

        public void OnUnLoad() { }

        #region Events
        /// <summary>
        /// Method when calling from ACT QuickMenu after Logon.
        /// </summary>
        private void COMMANDLaunch(string args) {
            MessageBoxChoices chosen;
            using(SelectionMessageBox sMB = new SelectionMessageBox()) {
                sMB.ShowDialog();
                chosen = sMB.GetChoice();
            }
            // NULL means no record type was chosen, so no form is opened.
            if(chosen == MessageBoxChoices.NULL) {
                return;
            }
            _addonForm = new AddonForm(ref ACTApp, chosen);
            _addonForm.ShowDialog();
        }
        #endregion

        #region Enums
        public enum MessageBoxChoices {
            Contacts = 0,
            Groups,
            Companies,
            Opportunities,
            /// <summary>
            /// NULL is set to 99, which keeps it apart from the record types numbered 0 to 3.
            /// </summary>
            NULL = 99,
        }
        #endregion
    }
}
