using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Text;
using System.Windows.Forms;
using Act.Framework.Contacts;
using Act.Framework.Opportunities;
using Act.Framework.Companies;
using Act.Framework.Groups;
using Act.Framework.MutableEntities;
using Act.Framework.Entities;
using Act.Shared;
using Act.Shared.Collections;
using Act.UI;
using System.Windows.Forms.Layout;
using Act.Framework;

namespace Keystroke.GUID2Field
{
    public partial class AddonForm : Form
    {
        #region Fields

        /// <summary>
        /// The application the form was opened from. Every list and field descriptor is read
        /// through it.
        /// </summary>
        private ActApplication ActApp;

        /// <summary>
        /// Chooses which record kind the form lists fields for and updates.
        /// </summary>
        private MainClass.MessageBoxChoices CurrentChoice = MainClass.MessageBoxChoices.NULL;

        /// <summary>
        /// Descriptors of the chosen record kind. They are filled on load and searched by display
        /// name during the update.
        /// </summary>
        private MutableEntityFieldDescriptor[] TheSelectedDescriptors;

        #endregion Fields

        #region Constructors

        public AddonForm(ref ActApplication actApplication, MainClass.MessageBoxChoices choice)
        {
            // The choice must be set before the form loads, because loading fills the field list
            // from it.
            CurrentChoice = choice;

            ActApp = actApplication;

            InitializeComponent();
        }

        #endregion Constructors

        #region Private Methods

        // helper method to compare the title descriptor with the appropriate column name.
        private MutableEntityFieldDescriptor FindDescriptor(string title, MutableEntityFieldDescriptor[] descriptorArray)
        {
            // The first descriptor whose display name matches exactly wins. If two fields share a
            // display name, the later ones are never picked.
            for (int i = 0; i < descriptorArray.Length; i++)
            {
                MutableEntityFieldDescriptor fieldDescriptor = descriptorArray[i];
                if (title == fieldDescriptor.DisplayName)
                {
                    return fieldDescriptor;
                }
            }
            return null;
        }

        // Turn off the controls
        private void DisableControls(Control controlParent)
        {
            // Children are handled before the parent, recursively, so nested controls such as the
            // radio buttons in the group box change too.
            foreach (Control control in controlParent.Controls)
            {
                DisableControls(control);
            }

            controlParent.Enabled = false;
        }

        // Turn on the controls
        private void EnableControls(Control controlParent)
        {
            // This mirrors DisableControls and is used to restore the form after a declined prompt or an
            // error.
            foreach (Control control in controlParent.Controls)
            {
                EnableControls(control);
            }

            controlParent.Enabled = true;
        }

        // Resets the progress display, lists the fields of the chosen record kind and adds the record kind to the radio button text.
        private void AddonForm_Load(object sender, EventArgs e)
        {
            ResetApp();

            // Sorting is switched on before the items are added, so they are kept in order as they
            // come in.
            comboBoxFields.Sorted = true;

            PopulateComboBoxFields();

            // The record kind's name is appended to the radio button's existing text.
            this.RadioButtonAllRecords.Text = this.RadioButtonAllRecords.Text + CurrentChoice.ToString();
        }

        // Populates the descriptors that grab and return the desired columns for the combobox.
        // If Contacts, populate the ComboBoxFields with the Contact Fields
        // If Companies, populate the ComboBoxFields with the Company Fields
        // If Groups, populate the ComboBoxFields with the Group Fields
        // If Opportunities, populate the ComboBoxFields with the Opportunity Fields
        // Read only fields are left out.
        private void PopulateComboBoxFields()
        {
            switch (CurrentChoice)
            {
                case MainClass.MessageBoxChoices.Contacts:
                    TheSelectedDescriptors = ActApp.ActFramework.Contacts.GetContactFieldDescriptors();
                    break;
                case MainClass.MessageBoxChoices.Companies:
                    TheSelectedDescriptors = ActApp.ActFramework.Companies.GetCompanyFieldDescriptors();
                    break;
                case MainClass.MessageBoxChoices.Groups:
                    TheSelectedDescriptors = ActApp.ActFramework.Groups.GetGroupFieldDescriptors();
                    break;
                case MainClass.MessageBoxChoices.Opportunities:
                    TheSelectedDescriptors = ActApp.ActFramework.Opportunities.GetMutableEntityFieldDescriptors();
                    break;
            }

            // Only writable fields are offered, so the chosen field can always take a value
            // through SetValue.
            for (int i = 0; i < TheSelectedDescriptors.Length; i++)
            {
                MutableEntityFieldDescriptor descriptor = TheSelectedDescriptors[i];
                if (descriptor.IsReadOnly)
                {
                    continue;
                }
                comboBoxFields.Items.Add(descriptor.DisplayName);
            }
        }

        // Shows the progress bar and the percentage and hides the OK button while the records are updated.
        private void ShowProgress()
        {
            progressBar.Enabled = true;
            progressBar.Visible = true;
            labelPercent.Enabled = true;
            labelPercent.Visible = true;
            buttonOk.Visible = false;
            // The wait cursor is shown for the whole run. ResetApp turns it off again.
            UseWaitCursor = true;
        }

        // Hides the progress display and brings the OK button back.
        private void ResetApp()
        {
            buttonOk.Visible = true;
            // Zeroing the value lets a later run count up from the start.
            progressBar.Value = 0;
            progressBar.Enabled = false;
            progressBar.Visible = false;
            labelPercent.Enabled = false;
            labelPercent.Visible = false;
            UseWaitCursor = false;
        }

        // The form closing event.
        private void formCloseEvent(object sender, FormClosingEventArgs e)
        {
            base.Dispose();
        }

        // This method will only get called from the OK button.
        // Mass filling of the chosen column with the ID of each record
        private void OkClick(object sender, EventArgs e)
        {
            if (comboBoxFields.SelectedItem != null)
            {
                // The view is refreshed before the lookup or record list is read for the update.
                ActApp.CurrentView.RefreshView();

                if (RadioButtonLookup.Checked)
                {
                    // The lookup option is checked by default in the designer, so this path is the
                    // one used unless the user switches.
                    UpdateChosenColumnInLookup();
                }
                else
                {
                    UpdateChosenColumnInDatabase();
                }
            }
            else
            {
                ComboBoxSelectionRequired();
            }
        }

        // Fills the chosen column of every record in the current lookup with the record's ID.
        private void UpdateChosenColumnInLookup()
        {
            try
            {
                MutableEntityList theSelectedList = null;
                if (CurrentChoice == MainClass.MessageBoxChoices.Contacts)
                {
                    // The current lookup of each record kind comes from the application state, not
                    // from the database.
                    theSelectedList = ActApp.ApplicationState.CurrentContactList;
                }
                else if (CurrentChoice == MainClass.MessageBoxChoices.Companies)
                {
                    theSelectedList = ActApp.ApplicationState.CurrentCompanyList;
                }
                else if (CurrentChoice == MainClass.MessageBoxChoices.Groups)
                {
                    theSelectedList = ActApp.ApplicationState.CurrentGroupList;
                }
                else if (CurrentChoice == MainClass.MessageBoxChoices.Opportunities)
                {
                    theSelectedList = ActApp.ApplicationState.CurrentOpportunities;
                }

                if (theSelectedList != null)
                {
                    // The count is read once. It serves as both the figure in the prompt and the
                    // progress maximum. With zero records the loop body never runs, so the
                    // percentage division is not reached.
                    int count = theSelectedList.Count;

                    // The second button is the default, so pressing Enter at this prompt declines
                    // the mass update.
                    if (MessageBox.Show(null, (count.ToString() + GetString(76) + CurrentChoice.ToString() + GetString(82) + comboBoxFields.SelectedItem.ToString() + GetString(92)), GetMessageTitle(),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // going to use this to tell all the other little UI elements to shut down
                        DisableControls(this);

                        // Show the progress bar while the records are updated
                        ShowProgress();
                        progressBar.Maximum = count;

                        // A record update that throws ends the loop. The outer catch then shows
                        // the error.
                        foreach (MutableEntity entity in theSelectedList)
                        {
                            // The combo box holds only display names, so the descriptor is
                            // found again by name for every record. It must come from the same
                            // array that filled the combo box.
                            MutableEntityFieldDescriptor theSelectedColumn = FindDescriptor(comboBoxFields.SelectedItem.ToString(), TheSelectedDescriptors);

                            // The record's ID is written as text. The value only reaches the
                            // database after the Update call below, so each record is saved on
                            // its own.
                            theSelectedColumn.SetValue(entity, entity.ID.ToString());
                            progressBar.Increment(1);
                            // The percentage comes from records done against the total. For
                            // example, 25 of 200 gives 12.5 before formatting.
                            labelPercent.Text = ((double)progressBar.Value / count * 100).ToString(GetString(216)) + GetString(226);

                            // Saving per record means that if a later record throws, the
                            // earlier ones keep the new value.
                            entity.Update();
                            // This pumps pending messages so the progress bar and label
                            // repaint during the loop. The form's controls are already
                            // disabled, so OK and the field choice cannot be used again
                            // mid-run.
                            Application.DoEvents();
                        }

                        MessageBox.Show(null, GetString(232), GetMessageTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // The form closes only after a finished run. Declining or failing leaves
                        // it open. A disabled form ignores Close under Mono, so it is enabled first.
                        EnableControls(this);
                        Close();
                    }
                    else
                    {
                        // If the user does not click Ok, then go back to our state of the world.
                        EnableControls(this);
                        ResetApp();
                    }
                }
                else
                {
                    // Without a list for the chosen kind, nothing is updated and the form goes
                    // back to its idle state.
                    MessageBox.Show(null, (GetString(298) + CurrentChoice.ToString() + GetString(328)),
                        GetMessageTitle(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    EnableControls(this);
                    ResetApp();
                }
            }
            catch (Exception ex)
            {
                // A known failure text in the exception message gets a message naming the chosen
                // field. Any other error shows its own message.
                if (ex.Message.Contains(GetString(468)))
                {
                    MessageBox.Show(null, (GetString(530) + comboBoxFields.Text + GetString(566)), GetMessageTitle(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(null, ex.Message, GetMessageTitle(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // The form is re-enabled and the progress display is reset so the user can choose
                // again after a failure.
                EnableControls(this);
                ResetApp();
            }
        }


        // Fills the chosen column of every record of the chosen kind in the database with the record's ID.
        private void UpdateChosenColumnInDatabase()
        {
            try
            {
                SortCriteria[] sortCriteria = null;
                MutableEntityList theSelectedList = null;
                if (CurrentChoice == MainClass.MessageBoxChoices.Contacts)
                {
                    // The same null sort criteria are passed for every record kind.
                    theSelectedList = ActApp.ActFramework.Contacts.GetContacts(sortCriteria);
                }
                else if (CurrentChoice == MainClass.MessageBoxChoices.Companies)
                {
                    theSelectedList = ActApp.ActFramework.Companies.GetCompanies(sortCriteria);
                }
                else if (CurrentChoice == MainClass.MessageBoxChoices.Groups)
                {
                    theSelectedList = ActApp.ActFramework.Groups.GetGroups(sortCriteria);
                }
                else if (CurrentChoice == MainClass.MessageBoxChoices.Opportunities)
                {
                    theSelectedList = ActApp.ActFramework.Opportunities.GetOpportunities(sortCriteria);
                }

                if (theSelectedList != null)
                {
                    int count = theSelectedList.Count;

                    if (MessageBox.Show(null, (count.ToString() + GetString(76) + CurrentChoice.ToString() + GetString(82) + comboBoxFields.SelectedItem.ToString() + GetString(92)), GetMessageTitle(),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // going to use this to tell all the other little UI elements to shut down
                        DisableControls(this);

                        // Show the progress bar while the records are updated
                        ShowProgress();
                        progressBar.Maximum = count;

                        foreach (MutableEntity entity in theSelectedList)
                        {
                            MutableEntityFieldDescriptor theSelectedColumn = FindDescriptor(comboBoxFields.SelectedItem.ToString(), TheSelectedDescriptors);

                            theSelectedColumn.SetValue(entity, entity.ID.ToString());
                            progressBar.Increment(1);
                            labelPercent.Text = ((double)progressBar.Value / count * 100).ToString(GetString(216)) + GetString(226);

                            entity.Update();
                            Application.DoEvents();
                        }

                        MessageBox.Show(null, GetString(232), GetMessageTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        EnableControls(this);
                        Close();
                    }
                    else
                    {
                        // If the user does not click Ok, then go back to our state of the world.
                        EnableControls(this);
                        ResetApp();
                    }
                }
                else
                {
                    MessageBox.Show(null, (GetString(298) + CurrentChoice.ToString() + GetString(838) + CurrentChoice.ToString() + GetString(926)), GetMessageTitle(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    EnableControls(this);
                    ResetApp();
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains(GetString(468)))
                {
                    MessageBox.Show(null, (GetString(530) + comboBoxFields.Text + GetString(566)), GetMessageTitle(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(null, ex.Message, GetMessageTitle(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                EnableControls(this);
                ResetApp();
            }
        }

        // Invoked if the combo box has no value.
        private void ComboBoxSelectionRequired()
        {
            MessageBox.Show(null, GetString(982), GetMessageTitle(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        // Looks up a text of the program by its key.
        private static string GetString(int key)
        {
            // Texts of the program are fetched by numeric key instead of being written inline.
            return (string)Data.DataLookup.ml(key);
        }

        // The caption of the program's message boxes.
        private static string GetMessageTitle()
        {
            return Localization.LocalizedStrings.GetStringKey24();
        }

        #endregion Private Methods
    }
}
