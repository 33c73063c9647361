using System;
using System.Drawing;
using System.Windows.Forms;

namespace Keystroke.GUID2Field.Forms
{
    // Asks for the record kind whose field is filled: one button for each kind, labelled with its name.
    public class SelectionMessageBox : Form
    {
        /// <summary>
        /// The kind clicked. It stays NULL when the box is closed without one.
        /// </summary>
        private MainClass.MessageBoxChoices Choice = MainClass.MessageBoxChoices.NULL;

        public SelectionMessageBox()
        {
            MainClass.MessageBoxChoices[] kinds = { MainClass.MessageBoxChoices.Contacts, MainClass.MessageBoxChoices.Groups, MainClass.MessageBoxChoices.Companies, MainClass.MessageBoxChoices.Opportunities };
            for (int i = 0; i < kinds.Length; i++)
            {
                Button button = new Button();
                button.Location = new Point(9 + i * 95, 9);
                button.Size = new Size(90, 23);
                button.TabIndex = i;
                button.Tag = kinds[i];
                button.Text = kinds[i].ToString();
                button.Click += new EventHandler(this.ChoiceClick);
                this.Controls.Add(button);
            }
            this.ClientSize = new Size(389, 41);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Localization.LocalizedStrings.GetStringKey24();
        }

        public MainClass.MessageBoxChoices GetChoice()
        {
            return Choice;
        }

        private void ChoiceClick(object sender, EventArgs e)
        {
            Choice = (MainClass.MessageBoxChoices)((Button)sender).Tag;
            Close();
        }
    }
}
