namespace QUAVIVIA {
    partial class MessageBox {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Panel pMessageText;
        public System.Windows.Forms.Label lMessageTextMonoSpaced;
        public System.Windows.Forms.Label lMessageText;
        public System.Windows.Forms.Button button1;
        public System.Windows.Forms.Button button2;
        public System.Windows.Forms.Button button3;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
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
        private void InitializeComponent() {
            pMessageText = new System.Windows.Forms.Panel();
            lMessageTextMonoSpaced = new System.Windows.Forms.Label();
            lMessageText = new System.Windows.Forms.Label();
            button1 = new System.Windows.Forms.Button();
            button2 = new System.Windows.Forms.Button();
            button3 = new System.Windows.Forms.Button();
            pMessageText.SuspendLayout();
            SuspendLayout();
            // 
            // pMessageText
            // 
            pMessageText.AutoScroll = true;
            pMessageText.Controls.Add(lMessageTextMonoSpaced);
            pMessageText.Controls.Add(lMessageText);
            pMessageText.Location = new System.Drawing.Point(5, 5);
            pMessageText.Name = "pMessageText";
            pMessageText.Size = new System.Drawing.Size(100, 25);
            pMessageText.TabIndex = 0;
            // 
            // lMessageTextMonoSpaced
            // 
            lMessageTextMonoSpaced.AutoSize = true;
            lMessageTextMonoSpaced.Font = new System.Drawing.Font("MS Gothic", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lMessageTextMonoSpaced.Location = new System.Drawing.Point(5, 5);
            lMessageTextMonoSpaced.Name = "lMessageTextMonoSpaced";
            lMessageTextMonoSpaced.Size = new System.Drawing.Size(62, 36);
            lMessageTextMonoSpaced.TabIndex = 1;
            lMessageTextMonoSpaced.Text = "label\r\nline 2";
            // 
            // lMessageText
            // 
            lMessageText.AutoSize = true;
            lMessageText.Location = new System.Drawing.Point(5, 5);
            lMessageText.Name = "lMessageText";
            lMessageText.Size = new System.Drawing.Size(45, 40);
            lMessageText.TabIndex = 0;
            lMessageText.Text = "label\r\nline 2";
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(10, 112);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(100, 29);
            button1.TabIndex = 1;
            button1.Text = "button1";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // button2
            // 
            button2.Location = new System.Drawing.Point(135, 112);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(100, 29);
            button2.TabIndex = 2;
            button2.Text = "button2";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;
            // 
            // button3
            // 
            button3.Location = new System.Drawing.Point(260, 112);
            button3.Name = "button3";
            button3.Size = new System.Drawing.Size(100, 29);
            button3.TabIndex = 3;
            button3.Text = "button3";
            button3.UseVisualStyleBackColor = true;
            button3.Click += button3_Click;
            // 
            // MessageBox
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(376, 152);
            Controls.Add(button3);
            Controls.Add(button2);
            Controls.Add(button1);
            Controls.Add(pMessageText);
            Name = "MessageBox";
            ShowIcon = false;
            Text = "Caption";
            FormClosing += MessageBox_FormClosing;
            pMessageText.ResumeLayout(false);
            pMessageText.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
