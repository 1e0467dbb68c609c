/*
 * Builds a prompt form with a caption, an optional label, a text box and two buttons that close it
 * with OK or Cancel. Each constructor creates the designer controls first. It can then pin the
 * window to a given point, and it lays out the text box and buttons again for the requested mode.
 * Last, it passes the form to FormControl.optimizeSizeLocation. Callers read the entered text from
 * the public tbText after the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVIVIA
{
    public class GetTextForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lGetTextFormLabel;
        private System.Windows.Forms.Button bContinue;
        private System.Windows.Forms.Button bCancel;
        public System.Windows.Forms.TextBox tbText;

        public GetTextForm(string caption = "", string label = "", bool multiLine = true, bool password = false)
        {
            InitializeComponent();
            GetTextFormConstructorMain(caption, label, multiLine, password);
            FormControl.optimizeSizeLocation(this, true, true, this.Location.Y, this.Location.X);
        }

        public GetTextForm(System.Drawing.Point location, string caption = "", string label = "", bool multiLine = true, bool password = false)
        {
            InitializeComponent();
            // Runs before the layout step and sets StartPosition to Manual; otherwise the
            // designer's CenterScreen would override the given point.
            GetTextFormConstructorLocation(location);
            GetTextFormConstructorMain(caption, label, multiLine, password);
            FormControl.optimizeSizeLocation(this, true, true, this.Location.Y, this.Location.X);
        }

        #region GetTextFormSupport
        private void GetTextFormConstructorMain(string caption, string label, bool multiLine, bool password)
        {
            // A password box is forced onto one line, so the caller's multiLine is then ignored.
            if (password) multiLine = false;

            this.Text = caption;
            lGetTextFormLabel.Text = label;
            // With an empty label the text box moves up into the label's place, (25, 18) instead
            // of (25, 68).
            if (label == "") tbText.Location = lGetTextFormLabel.Location;

            tbText.Visible = true;
            tbText.Multiline = multiLine;
            tbText.UseSystemPasswordChar = password;
            // Doubling happens after Multiline is set, so at designer sizes a multi-line box grows
            // from 282 to 564.
            if (multiLine) tbText.Height *= 2;
            int bottomSpace = tbText.Height + 30; // separator between text box and buttons
            bContinue.Location = new System.Drawing.Point(bContinue.Location.X, tbText.Location.Y + bottomSpace);
            bCancel.Location = new System.Drawing.Point(bCancel.Location.X, tbText.Location.Y + bottomSpace);
            // The buttons sit 30 below the text box's bottom. At designer sizes, a labelled
            // multi-line box puts them at y = 68 + 564 + 30 = 662, and the form height becomes 662
            // + 29 + 100 = 791.
            this.Height = bCancel.Location.Y + bCancel.Height + 100;
        }

        private void GetTextFormConstructorLocation(System.Drawing.Point location)
        {
            StartPosition = FormStartPosition.Manual;
            this.Location = location;
        }
          
        #endregion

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
            this.lGetTextFormLabel = new System.Windows.Forms.Label();
            this.tbText = new System.Windows.Forms.TextBox();
            this.bContinue = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lGetTextFormLabel
            // 
            this.lGetTextFormLabel.AutoSize = true;
            this.lGetTextFormLabel.Location = new System.Drawing.Point(25, 18);
            this.lGetTextFormLabel.Name = "lGetTextFormLabel";
            this.lGetTextFormLabel.Size = new System.Drawing.Size(133, 20);
            this.lGetTextFormLabel.TabIndex = 0;
            this.lGetTextFormLabel.Text = "lGetTextFormLabel";
            // 
            // tbText
            // 
            this.tbText.Location = new System.Drawing.Point(25, 68);
            this.tbText.Multiline = true;
            this.tbText.Name = "tbText";
            this.tbText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbText.Size = new System.Drawing.Size(740, 282);
            this.tbText.TabIndex = 1;
            // 
            // bContinue
            // 
            this.bContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bContinue.Location = new System.Drawing.Point(25, 362);
            this.bContinue.Name = "bContinue";
            this.bContinue.Size = new System.Drawing.Size(273, 29);
            this.bContinue.TabIndex = 3;
            this.bContinue.Text = "CONTINUE";
            this.bContinue.UseVisualStyleBackColor = true;
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(638, 362);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(127, 29);
            this.bCancel.TabIndex = 4;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // GetTextForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(789, 414);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bContinue);
            this.Controls.Add(this.tbText);
            this.Controls.Add(this.lGetTextFormLabel);
            this.Name = "GetTextFormDummy";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GetTextForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA GetTextForm";

            public static string[] historyLines = new string[]
            {
            "Version: 2 -- 2023-11-01",
            "  optimize size and position of form",
            "Version: 1.1 -- 2023-07-26",
            "  allow password-character display",
            "Version: 1 -- 2022-10-18",
            "  integerToBeAdded possibility to position the window",
            "Version: 0 -- 2022-03-13",
            "  original version",
            ""
            };

            /// <summary>
            /// Static fields initialise in textual order, so historyLines is already filled when
            /// its first entry is read here.
            /// </summary>
            public static string[] QUAVIVIA_dependencies = new string[]
            {
            "THIS",
            "   " + name + "  --  " + historyLines[0],
            ""
            };
        }
    }
}
