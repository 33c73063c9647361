using System;
using System.Drawing;
using System.Windows.Forms;

namespace Keystroke.GUID2Field
{
    public partial class AddonForm
    {
        private System.ComponentModel.IContainer components = null;
        private ComboBox comboBoxFields;
        private Label labelField;
        private Button buttonOk;
        private GroupBox groupBoxRecords;
        private RadioButton RadioButtonAllRecords;
        private RadioButton RadioButtonLookup;
        private Label labelPercent;
        private ProgressBar progressBar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBoxFields = new ComboBox();
            this.labelField = new Label();
            this.buttonOk = new Button();
            this.groupBoxRecords = new GroupBox();
            this.RadioButtonAllRecords = new RadioButton();
            this.RadioButtonLookup = new RadioButton();
            this.labelPercent = new Label();
            this.progressBar = new ProgressBar();
            this.groupBoxRecords.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxFields
            // 
            this.comboBoxFields.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxFields.FlatStyle = FlatStyle.System;
            this.comboBoxFields.FormattingEnabled = true;
            this.comboBoxFields.Location = new Point(77, 7);
            this.comboBoxFields.Margin = new Padding(2, 2, 2, 2);
            this.comboBoxFields.Name = GetString(1156);
            this.comboBoxFields.Size = new Size(190, 21);
            this.comboBoxFields.TabIndex = 0;
            // 
            // labelField
            // 
            this.labelField.AutoSize = true;
            this.labelField.Location = new Point(10, 11);
            this.labelField.Margin = new Padding(2, 0, 2, 0);
            this.labelField.Name = GetString(1176);
            this.labelField.Size = new Size(63, 13);
            this.labelField.TabIndex = 1;
            this.labelField.Text = GetString(1192);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(102, 114);
            this.buttonOk.Margin = new Padding(2, 2, 2, 2);
            this.buttonOk.Name = GetString(1218);
            this.buttonOk.Size = new Size(59, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = GetString(1238);
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.OkClick);
            // 
            // groupBoxRecords
            // 
            this.groupBoxRecords.Controls.Add(this.RadioButtonAllRecords);
            this.groupBoxRecords.Controls.Add(this.RadioButtonLookup);
            this.groupBoxRecords.Location = new Point(9, 41);
            this.groupBoxRecords.Margin = new Padding(2, 2, 2, 2);
            this.groupBoxRecords.Name = GetString(1254);
            this.groupBoxRecords.Padding = new Padding(2, 2, 2, 2);
            this.groupBoxRecords.Size = new Size(258, 56);
            this.groupBoxRecords.TabIndex = 3;
            this.groupBoxRecords.TabStop = false;
            this.groupBoxRecords.Text = GetString(1276);
            // 
            // RadioButtonAllRecords
            // 
            this.RadioButtonAllRecords.AutoSize = true;
            this.RadioButtonAllRecords.Location = new Point(123, 25);
            this.RadioButtonAllRecords.Margin = new Padding(2, 2, 2, 2);
            this.RadioButtonAllRecords.Name = GetString(1334);
            this.RadioButtonAllRecords.Size = new Size(39, 17);
            this.RadioButtonAllRecords.TabIndex = 1;
            this.RadioButtonAllRecords.Text = GetString(1348);
            this.RadioButtonAllRecords.UseVisualStyleBackColor = true;
            // 
            // RadioButtonLookup
            // 
            this.RadioButtonLookup.AutoSize = true;
            this.RadioButtonLookup.Checked = true;
            this.RadioButtonLookup.Location = new Point(4, 25);
            this.RadioButtonLookup.Margin = new Padding(2, 2, 2, 2);
            this.RadioButtonLookup.Name = GetString(1360);
            this.RadioButtonLookup.Size = new Size(98, 17);
            this.RadioButtonLookup.TabIndex = 0;
            this.RadioButtonLookup.TabStop = true;
            this.RadioButtonLookup.Text = GetString(1394);
            this.RadioButtonLookup.UseVisualStyleBackColor = true;
            // 
            // labelPercent
            // 
            this.labelPercent.AutoSize = true;
            this.labelPercent.BackColor = Color.Transparent;
            this.labelPercent.Location = new Point(122, 99);
            this.labelPercent.Margin = new Padding(2, 0, 2, 0);
            this.labelPercent.Name = GetString(1426);
            this.labelPercent.Size = new Size(21, 13);
            this.labelPercent.TabIndex = 5;
            this.labelPercent.Text = GetString(1452);
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(9, 117);
            this.progressBar.Margin = new Padding(2, 2, 2, 2);
            this.progressBar.Name = GetString(1460);
            this.progressBar.Size = new Size(258, 19);
            this.progressBar.TabIndex = 6;
            // 
            // AddonForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(279, 143);
            this.Controls.Add(this.labelPercent);
            this.Controls.Add(this.groupBoxRecords);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelField);
            this.Controls.Add(this.comboBoxFields);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = GetString(1484);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = GetString(1506);
            this.FormClosing += new FormClosingEventHandler(this.formCloseEvent);
            this.Load += new EventHandler(this.AddonForm_Load);
            this.groupBoxRecords.ResumeLayout(false);
            this.groupBoxRecords.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
