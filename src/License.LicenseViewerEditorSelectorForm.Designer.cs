using System;
using System.Net.Mail;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net.NetworkInformation;
using static QUAVIVIA.License.LicenseViewerEditorSelectorForm;

namespace QUAVIVIA
{
	public partial class License : IDisposable
	{
		public partial class LicenseViewerEditorSelectorForm : Form
		{
			private IContainer components;

			public Label lSelection;

			public Label lSerialNr;

			public Label lProgramName;

			public Label lProgramVersion;

			public Label lRunAtStartUp;

			public Label lPaidLicense;

			public Label lTemporarilyFree;

			public Label lMACAddress;

			public Label lUserName;

			public Label lUserEmail;

			public Label lLicenseValidityDate;

			public Label lNextValidityNoticeDate;

			public Label lVerifyTemporarilyFreeFreqDays;

			public Label lNextOnlineCheckDate;

			public Panel pInfo;

			public Label lError;

			public CheckBox cbAllowChanges;

			public Button bSelectLicense;

			public Button bCloseForm;

			public Button bSaveUpdates;

			public TextBox[] tbProgramName;

			public TextBox[] tbProgramVersion;

			public TextBox[] tbMACAddress;

			public TextBox[] tbUserName;

			public TextBox[] tbUserEmail;

			public DateTimePicker[] dtpLicenseValidityDate;

			public DateTimePicker[] dtpNextOnlineCheckDate;

			public RadioButton[] rbSelection;

			public CheckBox[] cbRunAtStartUp;

			public CheckBox[] cbPaidLicense;

			public CheckBox[] cbTemporarilyFree;

			public NumericUpDown[] nudOnlineCheckFreqDays;

			public DateTimePicker[] dtpNextValidityNoticeDate;

			public TextBox[] tbSerialNr;

			public CheckBox[] cbSelection;

			private bool userNameChangeRequest;

			private bool userEmailChangeRequest;

			private bool[] changesMade;

			private bool maintenanceModeX;

			private License[] licenses;

			private bool[] selectedLicenses;

			protected override void Dispose(bool disposing)
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}

			private void InitializeComponent()
			{
				this.lSelection = new System.Windows.Forms.Label();
				this.lSerialNr = new System.Windows.Forms.Label();
				this.lProgramName = new System.Windows.Forms.Label();
				this.lProgramVersion = new System.Windows.Forms.Label();
				this.lRunAtStartUp = new System.Windows.Forms.Label();
				this.lPaidLicense = new System.Windows.Forms.Label();
				this.lTemporarilyFree = new System.Windows.Forms.Label();
				this.lMACAddress = new System.Windows.Forms.Label();
				this.lUserName = new System.Windows.Forms.Label();
				this.lUserEmail = new System.Windows.Forms.Label();
				this.lLicenseValidityDate = new System.Windows.Forms.Label();
				this.lNextValidityNoticeDate = new System.Windows.Forms.Label();
				this.lVerifyTemporarilyFreeFreqDays = new System.Windows.Forms.Label();
				this.lNextOnlineCheckDate = new System.Windows.Forms.Label();
				this.pInfo = new System.Windows.Forms.Panel();
				this.lError = new System.Windows.Forms.Label();
				this.cbAllowChanges = new System.Windows.Forms.CheckBox();
				this.bSelectLicense = new System.Windows.Forms.Button();
				this.bCloseForm = new System.Windows.Forms.Button();
				this.bSaveUpdates = new System.Windows.Forms.Button();
				base.SuspendLayout();
				this.lSelection.AutoSize = true;
				this.lSelection.Location = new System.Drawing.Point(10, 18);
				this.lSelection.Name = "lSelection";
				this.lSelection.Size = new System.Drawing.Size(83, 20);
				this.lSelection.TabIndex = 0;
				this.lSelection.Text = "SELECTION";
				this.lSerialNr.AutoSize = true;
				this.lSerialNr.Location = new System.Drawing.Point(10, 52);
				this.lSerialNr.Name = "lSerialNr";
				this.lSerialNr.Size = new System.Drawing.Size(107, 20);
				this.lSerialNr.TabIndex = 1;
				this.lSerialNr.Text = "Serial Number:";
				this.lProgramName.AutoSize = true;
				this.lProgramName.Location = new System.Drawing.Point(10, 79);
				this.lProgramName.Name = "lProgramName";
				this.lProgramName.Size = new System.Drawing.Size(113, 20);
				this.lProgramName.TabIndex = 2;
				this.lProgramName.Text = "Program Name:";
				this.lProgramVersion.AutoSize = true;
				this.lProgramVersion.Location = new System.Drawing.Point(10, 108);
				this.lProgramVersion.Name = "lProgramVersion";
				this.lProgramVersion.Size = new System.Drawing.Size(121, 20);
				this.lProgramVersion.TabIndex = 3;
				this.lProgramVersion.Text = "Program Version:";
				this.lRunAtStartUp.AutoSize = true;
				this.lRunAtStartUp.Location = new System.Drawing.Point(10, 135);
				this.lRunAtStartUp.Name = "lRunAtStartUp";
				this.lRunAtStartUp.Size = new System.Drawing.Size(108, 20);
				this.lRunAtStartUp.TabIndex = 4;
				this.lRunAtStartUp.Text = "Run at StartUp:";
				this.lPaidLicense.AutoSize = true;
				this.lPaidLicense.Location = new System.Drawing.Point(10, 163);
				this.lPaidLicense.Name = "lPaidLicense";
				this.lPaidLicense.Size = new System.Drawing.Size(92, 20);
				this.lPaidLicense.TabIndex = 5;
				this.lPaidLicense.Text = "Paid License:";
				this.lTemporarilyFree.AutoSize = true;
				this.lTemporarilyFree.Location = new System.Drawing.Point(10, 189);
				this.lTemporarilyFree.Name = "lTemporarilyFree";
				this.lTemporarilyFree.Size = new System.Drawing.Size(123, 20);
				this.lTemporarilyFree.TabIndex = 6;
				this.lTemporarilyFree.Text = "Temporarily Free:";
				this.lMACAddress.AutoSize = true;
				this.lMACAddress.Location = new System.Drawing.Point(10, 217);
				this.lMACAddress.Name = "lMACAddress";
				this.lMACAddress.Size = new System.Drawing.Size(101, 20);
				this.lMACAddress.TabIndex = 7;
				this.lMACAddress.Text = "MAC Address:";
				this.lUserName.AutoSize = true;
				this.lUserName.Location = new System.Drawing.Point(10, 245);
				this.lUserName.Name = "lUserName";
				this.lUserName.Size = new System.Drawing.Size(85, 20);
				this.lUserName.TabIndex = 8;
				this.lUserName.Text = "User Name:";
				this.lUserEmail.AutoSize = true;
				this.lUserEmail.Location = new System.Drawing.Point(10, 273);
				this.lUserEmail.Name = "lUserEmail";
				this.lUserEmail.Size = new System.Drawing.Size(82, 20);
				this.lUserEmail.TabIndex = 9;
				this.lUserEmail.Text = "User Email:";
				this.lLicenseValidityDate.AutoSize = true;
				this.lLicenseValidityDate.Location = new System.Drawing.Point(10, 299);
				this.lLicenseValidityDate.Name = "lLicenseValidityDate";
				this.lLicenseValidityDate.Size = new System.Drawing.Size(121, 20);
				this.lLicenseValidityDate.TabIndex = 10;
				this.lLicenseValidityDate.Text = "License Valid Till:";
				this.lNextValidityNoticeDate.AutoSize = true;
				this.lNextValidityNoticeDate.Location = new System.Drawing.Point(10, 328);
				this.lNextValidityNoticeDate.Name = "lNextValidityNoticeDate";
				this.lNextValidityNoticeDate.Size = new System.Drawing.Size(161, 20);
				this.lNextValidityNoticeDate.TabIndex = 11;
				this.lNextValidityNoticeDate.Text = "License Validity Notice:";
				this.lVerifyTemporarilyFreeFreqDays.AutoSize = true;
				this.lVerifyTemporarilyFreeFreqDays.Location = new System.Drawing.Point(10, 355);
				this.lVerifyTemporarilyFreeFreqDays.Name = "lVerifyTemporarilyFreeFreqDays";
				this.lVerifyTemporarilyFreeFreqDays.Size = new System.Drawing.Size(178, 20);
				this.lVerifyTemporarilyFreeFreqDays.TabIndex = 12;
				this.lVerifyTemporarilyFreeFreqDays.Text = "OnLine Check Freq (days):";
				this.lNextOnlineCheckDate.AutoSize = true;
				this.lNextOnlineCheckDate.Location = new System.Drawing.Point(10, 383);
				this.lNextOnlineCheckDate.Name = "lNextOnlineCheckDate";
				this.lNextOnlineCheckDate.Size = new System.Drawing.Size(169, 20);
				this.lNextOnlineCheckDate.TabIndex = 13;
				this.lNextOnlineCheckDate.Text = "Next Online Check Date:";
				this.pInfo.Location = new System.Drawing.Point(200, 0);
				this.pInfo.Name = "pInfo";
				this.pInfo.Size = new System.Drawing.Size(175, 421);
				this.pInfo.TabIndex = 14;
				this.lError.AutoSize = true;
				this.lError.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
				this.lError.ForeColor = System.Drawing.Color.Red;
				this.lError.Location = new System.Drawing.Point(10, 454);
				this.lError.Name = "lError";
				this.lError.Size = new System.Drawing.Size(48, 20);
				this.lError.TabIndex = 0;
				this.lError.Text = "lError";
				this.cbAllowChanges.AutoSize = true;
				this.cbAllowChanges.Location = new System.Drawing.Point(11, 512);
				this.cbAllowChanges.Name = "cbAllowChanges";
				this.cbAllowChanges.Size = new System.Drawing.Size(129, 24);
				this.cbAllowChanges.TabIndex = 15;
				this.cbAllowChanges.Text = "Allow Changes";
				this.cbAllowChanges.UseVisualStyleBackColor = true;
				this.bSaveUpdates.Location = new System.Drawing.Point(10, 560);
				this.bSaveUpdates.Name = "bSaveUpdates";
				this.bSaveUpdates.Size = new System.Drawing.Size(440, 29);
				this.bSaveUpdates.TabIndex = 19;
				this.bSaveUpdates.Text = "Save Updates of All Selected Licenses";
				this.bSaveUpdates.UseVisualStyleBackColor = true;
				this.bSaveUpdates.Click += new System.EventHandler(bSaveUpdates_Click);
				this.bSaveUpdates.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.bSelectLicense.Location = new System.Drawing.Point(10, 560);
				this.bSelectLicense.Name = "bSelectLicense";
				this.bSelectLicense.Size = new System.Drawing.Size(440, 29);
				this.bSelectLicense.TabIndex = 16;
				this.bSelectLicense.Text = "Select License";
				this.bSelectLicense.UseVisualStyleBackColor = true;
				this.bSelectLicense.Click += new System.EventHandler(bSelectLicense_Click);
				this.bCloseForm.Location = new System.Drawing.Point(10, 615);
				this.bCloseForm.Name = "bCloseForm";
				this.bCloseForm.Size = new System.Drawing.Size(440, 29);
				this.bCloseForm.TabIndex = 18;
				this.bCloseForm.Text = "Close Form";
				this.bCloseForm.UseVisualStyleBackColor = true;
				this.bCloseForm.Click += new System.EventHandler(bCloseForm_Click);
				base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 20f);
				base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				base.ClientSize = new System.Drawing.Size(463, 653);
				base.Controls.Add(this.bCloseForm);
				base.Controls.Add(this.bSelectLicense);
				base.Controls.Add(this.cbAllowChanges);
				base.Controls.Add(this.bSaveUpdates);
				base.Controls.Add(this.lError);
				base.Controls.Add(this.pInfo);
				base.Controls.Add(this.lNextOnlineCheckDate);
				base.Controls.Add(this.lVerifyTemporarilyFreeFreqDays);
				base.Controls.Add(this.lNextValidityNoticeDate);
				base.Controls.Add(this.lLicenseValidityDate);
				base.Controls.Add(this.lUserEmail);
				base.Controls.Add(this.lUserName);
				base.Controls.Add(this.lMACAddress);
				base.Controls.Add(this.lTemporarilyFree);
				base.Controls.Add(this.lPaidLicense);
				base.Controls.Add(this.lRunAtStartUp);
				base.Controls.Add(this.lProgramVersion);
				base.Controls.Add(this.lProgramName);
				base.Controls.Add(this.lSerialNr);
				base.Controls.Add(this.lSelection);
				base.Name = "LicenseViewerEditorSelectorForm";
				base.ShowIcon = false;
				this.Text = "QUAVIVIA License Viewer/Editor/Selector";
				base.ResumeLayout(false);
				base.PerformLayout();
			}
		}
	}
}
