namespace QUAVIVIA
{
    partial class GetNumberForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lGetNumberFormLabel = new System.Windows.Forms.Label();
            this.nudGetNumber = new System.Windows.Forms.NumericUpDown();
            this.bContinue = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudGetNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // lGetNumberFormLabel
            // 
            this.lGetNumberFormLabel.AutoSize = true;
            this.lGetNumberFormLabel.Location = new System.Drawing.Point(12, 18);
            this.lGetNumberFormLabel.Name = "lGetNumberFormLabel";
            this.lGetNumberFormLabel.Size = new System.Drawing.Size(160, 20);
            this.lGetNumberFormLabel.TabIndex = 0;
            this.lGetNumberFormLabel.Text = "lGetNumberFormLabel";
            // 
            // nudGetNumber
            // 
            this.nudGetNumber.DecimalPlaces = 1;
            this.nudGetNumber.Location = new System.Drawing.Point(12, 64);
            this.nudGetNumber.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudGetNumber.Name = "nudGetNumber";
            this.nudGetNumber.Size = new System.Drawing.Size(150, 27);
            this.nudGetNumber.TabIndex = 1;
            // 
            // bContinue
            // 
            this.bContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bContinue.Location = new System.Drawing.Point(12, 102);
            this.bContinue.Name = "bContinue";
            this.bContinue.Size = new System.Drawing.Size(150, 29);
            this.bContinue.TabIndex = 2;
            this.bContinue.Text = "CONTINUE";
            this.bContinue.UseVisualStyleBackColor = true;
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(223, 102);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(94, 29);
            this.bCancel.TabIndex = 3;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // GetNumberForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 145);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bContinue);
            this.Controls.Add(this.nudGetNumber);
            this.Controls.Add(this.lGetNumberFormLabel);
            this.Name = "GetNumberForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GetNumberForm";
            ((System.ComponentModel.ISupportInitialize)(this.nudGetNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lGetNumberFormLabel;
        private System.Windows.Forms.Button bContinue;
        private System.Windows.Forms.Button bCancel;
        public System.Windows.Forms.NumericUpDown nudGetNumber;
    }
}
