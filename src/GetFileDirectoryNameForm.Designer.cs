namespace QUAVIVIA
{
    partial class GetFileDirectoryNameForm
    {
        private void InitializeComponent()
        {
            this.bPickExistingDirectory = new System.Windows.Forms.Button();
            this.bPickExistingFile = new System.Windows.Forms.Button();
            this.tbFileDirectoryName = new System.Windows.Forms.TextBox();
            this.lfileDirectoryName = new System.Windows.Forms.Label();
            this.bSubmit = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bPickExistingDirectory
            // 
            this.bPickExistingDirectory.Location = new System.Drawing.Point(19, 15);
            this.bPickExistingDirectory.Name = "bPickExistingDirectory";
            this.bPickExistingDirectory.Size = new System.Drawing.Size(1020, 29);
            this.bPickExistingDirectory.TabIndex = 2;
            this.bPickExistingDirectory.Text = "Pick an existing directory as initial text";
            this.bPickExistingDirectory.UseVisualStyleBackColor = true;
            this.bPickExistingDirectory.Click += new System.EventHandler(this.bPickExistingDirectory_Click);
            // 
            // bPickExistingFile
            // 
            this.bPickExistingFile.Location = new System.Drawing.Point(19, 53);
            this.bPickExistingFile.Name = "bPickExistingFile";
            this.bPickExistingFile.Size = new System.Drawing.Size(1020, 29);
            this.bPickExistingFile.TabIndex = 3;
            this.bPickExistingFile.Text = "Pick an existing file as initial text";
            this.bPickExistingFile.UseVisualStyleBackColor = true;
            this.bPickExistingFile.Click += new System.EventHandler(this.bPickExistingFile_Click);
            // 
            // tbFileDirectoryName
            // 
            this.tbFileDirectoryName.Location = new System.Drawing.Point(19, 139);
            this.tbFileDirectoryName.Name = "tbFileDirectoryName";
            this.tbFileDirectoryName.Size = new System.Drawing.Size(1020, 27);
            this.tbFileDirectoryName.TabIndex = 4;
            // 
            // lfileDirectoryName
            // 
            this.lfileDirectoryName.AutoSize = true;
            this.lfileDirectoryName.Location = new System.Drawing.Point(19, 110);
            this.lfileDirectoryName.Name = "lfileDirectoryName";
            this.lfileDirectoryName.Size = new System.Drawing.Size(1008, 20);
            this.lfileDirectoryName.TabIndex = 5;
            this.lfileDirectoryName.Text = "File/Directory name (names ending in a directory-separation-character ('\\\" ) are considered a directory name, other names are considered a file name) :";
            // 
            // bSubmit
            // 
            this.bSubmit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bSubmit.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bSubmit.Location = new System.Drawing.Point(19, 200);
            this.bSubmit.Name = "bSubmit";
            this.bSubmit.Size = new System.Drawing.Size(749, 29);
            this.bSubmit.TabIndex = 6;
            this.bSubmit.Text = "Submit";
            this.bSubmit.UseVisualStyleBackColor = true;
            this.bSubmit.Click += new System.EventHandler(this.bSubmit_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(809, 200);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(230, 29);
            this.bCancel.TabIndex = 7;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // GetFileDirectoryNameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1062, 243);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bSubmit);
            this.Controls.Add(this.lfileDirectoryName);
            this.Controls.Add(this.tbFileDirectoryName);
            this.Controls.Add(this.bPickExistingFile);
            this.Controls.Add(this.bPickExistingDirectory);
            this.Name = "GetFileDirectoryNameFormDummy";
            this.ShowIcon = false;
            this.Text = "Get File or Directory name";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button bPickExistingDirectory;
        private System.Windows.Forms.Button bPickExistingFile;
        public System.Windows.Forms.TextBox tbFileDirectoryName;
        private System.Windows.Forms.Label lfileDirectoryName;
        private System.Windows.Forms.Button bSubmit;
        private System.Windows.Forms.Button bCancel;
    }
}
