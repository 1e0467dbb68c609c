namespace QUAVIVIA
{
    partial class GetDateTimeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lUTCTime = new System.Windows.Forms.Label();
            this.lLocalTime = new System.Windows.Forms.Label();
            this.dtpUTC = new System.Windows.Forms.DateTimePicker();
            this.dtpLocal = new System.Windows.Forms.DateTimePicker();
            this.bConfirm = new System.Windows.Forms.Button();
            this.cbNoMonthNoDay = new System.Windows.Forms.CheckBox();
            this.cbNoDay = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lUTCTime
            // 
            this.lUTCTime.AutoSize = true;
            this.lUTCTime.Location = new System.Drawing.Point(21, 17);
            this.lUTCTime.Name = "lUTCTime";
            this.lUTCTime.Size = new System.Drawing.Size(72, 20);
            this.lUTCTime.TabIndex = 0;
            this.lUTCTime.Text = GetDateTimeForm.LanguageDependentStrings.lUTCTime;
            // 
            // lLocalTime
            // 
            this.lLocalTime.AutoSize = true;
            this.lLocalTime.Location = new System.Drawing.Point(258, 17);
            this.lLocalTime.Name = "lLocalTime";
            this.lLocalTime.Size = new System.Drawing.Size(81, 20);
            this.lLocalTime.TabIndex = 1;
            this.lLocalTime.Text = GetDateTimeForm.LanguageDependentStrings.lLocalTime;
            // 
            // dtpUTC
            // 
            this.dtpUTC.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpUTC.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpUTC.Location = new System.Drawing.Point(21, 54);
            this.dtpUTC.Name = "dtpUTC";
            this.dtpUTC.Size = new System.Drawing.Size(180, 27);
            this.dtpUTC.TabIndex = 2;
            this.dtpUTC.ValueChanged += new System.EventHandler(dtpUTC_ValueChanged);
            // 
            // dtpLocal
            // 
            this.dtpLocal.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpLocal.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLocal.Location = new System.Drawing.Point(258, 54);
            this.dtpLocal.Name = "dtpLocal";
            this.dtpLocal.Size = new System.Drawing.Size(180, 27);
            this.dtpLocal.TabIndex = 3;
            this.dtpLocal.ValueChanged += new System.EventHandler(dtpLocal_ValueChanged);
            // 
            // bConfirm
            // 
            this.bConfirm.Location = new System.Drawing.Point(21, 170);
            this.bConfirm.Name = "bConfirm";
            this.bConfirm.Size = new System.Drawing.Size(417, 29);
            this.bConfirm.TabIndex = 4;
            this.bConfirm.Text = QUAVIVIA.CommonLanguageDependentStrings.WinUIconfirm;
            this.bConfirm.UseVisualStyleBackColor = true;
            this.bConfirm.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // cbNoMonthNoDay
            // 
            this.cbNoMonthNoDay.AutoSize = true;
            this.cbNoMonthNoDay.Location = new System.Drawing.Point(21, 100);
            this.cbNoMonthNoDay.Name = "cbNoMonthNoDay";
            this.cbNoMonthNoDay.Size = new System.Drawing.Size(304, 24);
            this.cbNoMonthNoDay.TabIndex = 5;
            this.cbNoMonthNoDay.Text = "Set to \"No Month, No Day\" (1/1 01:02:53)";
            this.cbNoMonthNoDay.UseVisualStyleBackColor = true;
            this.cbNoMonthNoDay.CheckedChanged += new System.EventHandler(cbNoMonthNoDay_CheckedChanged);
            // 
            // cbNoDay
            // 
            this.cbNoDay.AutoSize = true;
            this.cbNoDay.Location = new System.Drawing.Point(21, 130);
            this.cbNoDay.Name = "cbNoDay";
            this.cbNoDay.Size = new System.Drawing.Size(229, 24);
            this.cbNoDay.TabIndex = 6;
            this.cbNoDay.Text = "Set to \"No Day\" (x/1 02:03:54)";
            this.cbNoDay.UseVisualStyleBackColor = true;
            this.cbNoDay.CheckedChanged += new System.EventHandler(cbNoDay_CheckedChanged);
            // 
            // GetDateTimeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 213);
            this.Controls.Add(this.cbNoDay);
            this.Controls.Add(this.cbNoMonthNoDay);
            this.Controls.Add(this.bConfirm);
            this.Controls.Add(this.dtpLocal);
            this.Controls.Add(this.dtpUTC);
            this.Controls.Add(this.lLocalTime);
            this.Controls.Add(this.lUTCTime);
            this.Name = "GetDateTimeFormDummy";
            this.ShowIcon = false;
            this.Text = "GetDateTimeForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label lUTCTime;
        public System.Windows.Forms.Label lLocalTime;
        public System.Windows.Forms.DateTimePicker dtpUTC;
        public System.Windows.Forms.DateTimePicker dtpLocal;
        public System.Windows.Forms.Button bConfirm;
        public System.Windows.Forms.CheckBox cbNoMonthNoDay;
        public System.Windows.Forms.CheckBox cbNoDay;
    }
}
