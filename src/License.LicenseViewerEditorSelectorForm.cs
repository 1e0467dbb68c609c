/*
 * Builds a form that shows an array of License objects side by side, with one column of controls
 * per license, and writes every edit straight back into the matching License object. The
 * constructor allocates per-license flag arrays. It then has initializePanelComponent create the
 * columns inside pInfo, fills them from the licenses, and clears changesMade, because filling the
 * controls fires the same change handlers. Each handler reads its column index from the text after
 * "|" in the control's Name, updates a License field or selectedLicenses, and marks changesMade
 * for that index. The constructor flags decide which fields are editable and whether the
 * radio-button or check-box selection row is shown.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Windows.Forms;

using System.Security.Cryptography;

using MailKit;
using MimeKit;
using MailKit.Net.Smtp;
using MailKit.Security;
using System.Net.Mail;

namespace QUAVIVIA
{
    public partial class License : IDisposable
    {
        public partial class LicenseViewerEditorSelectorForm : Form
        {

            /// <summary>
            /// Creates one column of controls per license inside pInfo and keeps each kind of
            /// control in an array, so column i is element i everywhere. Every control's Name ends
            /// in "|" plus its index, which is how the shared handlers find their license. create
            /// only sets the first ReadOnly state of the text boxes, and the constructor sets
            /// editability again afterwards.
            /// </summary>
            void initializePanelComponent(int licCt, bool create = false)
            {
                // vSep is 0, so each control sits at exactly the Y of its row label and the
                // selection controls start at X = i * deltaX. Raising it would shift all inputs up
                // and the selection controls right.
                int vSep = 0;
                tbProgramName = new TextBox[licCt];
                tbProgramVersion = new TextBox[licCt];
                tbMACAddress = new TextBox[licCt];
                tbUserName = new TextBox[licCt];
                tbUserEmail = new TextBox[licCt];
                dtpLicenseValidityDate = new DateTimePicker[licCt];
                dtpNextOnlineCheckDate = new DateTimePicker[licCt];
                rbSelection = new RadioButton[licCt];
                cbRunAtStartUp = new CheckBox[licCt];
                cbPaidLicense = new CheckBox[licCt];
                cbTemporarilyFree = new CheckBox[licCt];
                nudOnlineCheckFreqDays = new NumericUpDown[licCt];
                dtpNextValidityNoticeDate = new DateTimePicker[licCt];
                tbSerialNr = new TextBox[licCt];
                cbSelection = new CheckBox[licCt];
                nudOnlineCheckFreqDays = new NumericUpDown[licCt];

                // Column pitch in pixels is 140 for four or more licenses and 250 for fewer, so
                // short lists get wider fields. For example, licCt = 2 gives deltaX 250 and
                // controlWidth 245, and licCt = 6 gives deltaX 140 and controlWidth 135.
                int deltaX = 140;
                if (licCt < 4)
                {
                    deltaX = 250;
                }

                int leftFrame = 5;
                int controlWidth = deltaX - leftFrame;

                // Column i starts at X = leftFrame + i * deltaX, so the third column (i = 2) with
                // deltaX 140 starts at 285.
                for (int i = 0; i < licCt; i++)
                {
                    // Layout is suspended while this column's controls are configured and resumed
                    // before they are added to the panel.
                    pInfo.SuspendLayout();
                    this.SuspendLayout();

                    //
                    // tbProgramName
                    //
                    this.tbProgramName[i] = new System.Windows.Forms.TextBox();
                    this.tbProgramName[i].Location = new System.Drawing.Point(leftFrame + i * deltaX, lProgramName.Location.Y - vSep);
                    // Every change handler parses the suffix after "|" back into the array index,
                    // so this Name format must keep the bar followed by the bare index.
                    this.tbProgramName[i].Name = "tbProgramName|" + i.ToString();
                    this.tbProgramName[i].ReadOnly = !create;
                    this.tbProgramName[i].Size = new System.Drawing.Size(controlWidth, 19);
                    this.tbProgramName[i].TabIndex = 6;
                    // Handlers are attached before any Text is set, so the constructor's later
                    // filling raises this event for each column whose text changes.
                    this.tbProgramName[i].TextChanged += new System.EventHandler(this.tbProgramName_TextChanged);

                    //
                    // tbProgramVersion
                    //
                    this.tbProgramVersion[i] = new System.Windows.Forms.TextBox();
                    this.tbProgramVersion[i].Location = new System.Drawing.Point(leftFrame + i * deltaX, lProgramVersion.Location.Y - vSep);
                    this.tbProgramVersion[i].Name = "tbProgramVersion|" + i.ToString();
                    this.tbProgramVersion[i].ReadOnly = !create;
                    this.tbProgramVersion[i].Size = new System.Drawing.Size(controlWidth, 19);
                    this.tbProgramVersion[i].TabIndex = 7;
                    this.tbProgramVersion[i].TextChanged += new System.EventHandler(this.tbProgramVersion_TextChanged);

                    //
                    // tbMACAddress
                    //
                    this.tbMACAddress[i] = new System.Windows.Forms.TextBox();
                    this.tbMACAddress[i].Location = new System.Drawing.Point(leftFrame + i * deltaX, lMACAddress.Location.Y - vSep);
                    this.tbMACAddress[i].Name = "tbMACAddress|" + i.ToString();
                    this.tbMACAddress[i].ReadOnly = !create;
                    this.tbMACAddress[i].Size = new System.Drawing.Size(controlWidth, 19);
                    this.tbMACAddress[i].TabIndex = 21;
                    this.tbMACAddress[i].TextChanged += new System.EventHandler(this.tbMACAddress_TextChanged);


                    //
                    // tbUserName
                    //
                    this.tbUserName[i] = new System.Windows.Forms.TextBox();
                    this.tbUserName[i].Location = new System.Drawing.Point(leftFrame + i * deltaX, lUserName.Location.Y - vSep);
                    this.tbUserName[i].Name = "tbUserName|" + i.ToString();
                    this.tbUserName[i].ReadOnly = !create;
                    this.tbUserName[i].Size = new System.Drawing.Size(controlWidth, 19);
                    this.tbUserName[i].TabIndex = 22;
                    this.tbUserName[i].TextChanged += new System.EventHandler(this.tbUserName_TextChanged);

                    //
                    // tbUserEmail
                    //
                    this.tbUserEmail[i] = new System.Windows.Forms.TextBox();
                    this.tbUserEmail[i].Location = new System.Drawing.Point(leftFrame + i * deltaX, lUserEmail.Location.Y - vSep);
                    this.tbUserEmail[i].Name = "tbUserEmail|" + i.ToString();
                    this.tbUserEmail[i].ReadOnly = !create;
                    this.tbUserEmail[i].Size = new System.Drawing.Size(controlWidth, 19);
                    this.tbUserEmail[i].TabIndex = 23;
                    this.tbUserEmail[i].TextChanged += new System.EventHandler(this.tbUserEmail_TextChanged);

                    //
                    // dtpLicenseValidityDate
                    //
                    this.dtpLicenseValidityDate[i] = new System.Windows.Forms.DateTimePicker();
                    // The picker starts disabled, and the constructor enables it only in
                    // maintenance mode.
                    this.dtpLicenseValidityDate[i].CustomFormat = "yyyy-MM-dd HH:mm (UTC)";
                    this.dtpLicenseValidityDate[i].Enabled = false;
                    this.dtpLicenseValidityDate[i].Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                    this.dtpLicenseValidityDate[i].Location = new System.Drawing.Point(leftFrame + i * deltaX, lLicenseValidityDate.Location.Y - vSep);
                    this.dtpLicenseValidityDate[i].Name = "dtpLicenseValidityDate|" + i.ToString();
                    this.dtpLicenseValidityDate[i].Size = new System.Drawing.Size(controlWidth, 19);
                    this.dtpLicenseValidityDate[i].TabIndex = 24;
                    this.dtpLicenseValidityDate[i].ValueChanged += new System.EventHandler(this.dtpLicenseValidityDate_ValueChanged);

                    //
                    // dtpNextOnlineCheckDate
                    //

                    this.dtpNextOnlineCheckDate[i] = new System.Windows.Forms.DateTimePicker();
                    this.dtpNextOnlineCheckDate[i].CustomFormat = "yyyy-MM-dd HH:mm (UTC)";
                    this.dtpNextOnlineCheckDate[i].Enabled = false;
                    this.dtpNextOnlineCheckDate[i].Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                    this.dtpNextOnlineCheckDate[i].Location = new System.Drawing.Point(leftFrame + i * deltaX, lNextOnlineCheckDate.Location.Y - vSep);
                    this.dtpNextOnlineCheckDate[i].Name = "dtpNextOnlineCheckDate|" + i.ToString();
                    this.dtpNextOnlineCheckDate[i].Size = new System.Drawing.Size(controlWidth, 19);
                    this.dtpNextOnlineCheckDate[i].TabIndex = 25;
                    this.dtpNextOnlineCheckDate[i].ValueChanged += new System.EventHandler(this.dtpNextOnlineCheckDate_ValueChanged);

                    //
                    // rbSelection
                    //
                    this.rbSelection[i] = new System.Windows.Forms.RadioButton();
                    this.rbSelection[i].AutoSize = true;
                    // With vSep 0 the radio button for column i sits at X = i * deltaX, Y = 10,
                    // without the leftFrame offset the other rows use.
                    this.rbSelection[i].Location = new System.Drawing.Point(4 * vSep + i * deltaX, 10);
                    this.rbSelection[i].Name = "rbSelection|" + i.ToString();
                    this.rbSelection[i].Size = new System.Drawing.Size(14, 13);
                    this.rbSelection[i].TabIndex = 37;
                    this.rbSelection[i].TabStop = true;
                    this.rbSelection[i].UseVisualStyleBackColor = true;
                    // All radio buttons go into the same pInfo panel, so WinForms treats them as
                    // one group. Checking one unchecks the others, and both changes raise
                    // CheckedChanged.
                    this.rbSelection[i].CheckedChanged += new System.EventHandler(this.rbSelection_CheckedChanged);

                    //
                    // cbSelection
                    //
                    this.cbSelection[i] = new System.Windows.Forms.CheckBox();
                    this.cbSelection[i].AutoSize = true;
                    // Unlike the radio buttons, these check boxes are independent, so several
                    // licenses can be selected at once. Which selection row is visible is decided
                    // by the constructor flags.
                    this.cbSelection[i].Location = new System.Drawing.Point(4 * vSep + i * deltaX, lSelection.Location.Y - vSep);
                    this.cbSelection[i].Name = "cbSelection|" + i.ToString();
                    this.cbSelection[i].Size = new System.Drawing.Size(15, 14);
                    this.cbSelection[i].TabIndex = 49;
                    this.cbSelection[i].UseVisualStyleBackColor = true;
                    this.cbSelection[i].CheckedChanged += new System.EventHandler(this.cbSelection_CheckedChanged);

                    //
                    // cbRunAtStartUp
                    //
                    this.cbRunAtStartUp[i] = new System.Windows.Forms.CheckBox();
                    this.cbRunAtStartUp[i].AutoSize = true;
                    this.cbRunAtStartUp[i].Enabled = false;
                    this.cbRunAtStartUp[i].Location = new System.Drawing.Point(leftFrame + i * deltaX, lRunAtStartUp.Location.Y - vSep);
                    this.cbRunAtStartUp[i].Name = "cbRunAtStartUp|" + i.ToString();
                    this.cbRunAtStartUp[i].Size = new System.Drawing.Size(15, 14);
                    this.cbRunAtStartUp[i].TabIndex = 41;
                    this.cbRunAtStartUp[i].UseVisualStyleBackColor = true;
                    this.cbRunAtStartUp[i].CheckedChanged += new System.EventHandler(this.cbRunAtStartUp_CheckedChanged);

                    //
                    // cbPaidLicense
                    //
                    this.cbPaidLicense[i] = new System.Windows.Forms.CheckBox();
                    this.cbPaidLicense[i].AutoSize = true;
                    this.cbPaidLicense[i].Enabled = false;
                    this.cbPaidLicense[i].Location = new System.Drawing.Point(leftFrame + i * deltaX, lPaidLicense.Location.Y - vSep);
                    this.cbPaidLicense[i].Name = "cbPaidLicense|" + i.ToString();
                    this.cbPaidLicense[i].Size = new System.Drawing.Size(15, 14);
                    this.cbPaidLicense[i].TabIndex = 42;
                    this.cbPaidLicense[i].UseVisualStyleBackColor = true;
                    this.cbPaidLicense[i].CheckedChanged += new System.EventHandler(this.cbPaidLicense_CheckedChanged);

                    //
                    // cbTemporarilyFree
                    //
                    this.cbTemporarilyFree[i] = new System.Windows.Forms.CheckBox();
                    this.cbTemporarilyFree[i].AutoSize = true;
                    this.cbTemporarilyFree[i].Enabled = false;
                    this.cbTemporarilyFree[i].Location = new System.Drawing.Point(leftFrame + i * deltaX, lTemporarilyFree.Location.Y - vSep);
                    this.cbTemporarilyFree[i].Name = "cbTemporarilyFree|" + i.ToString();
                    this.cbTemporarilyFree[i].Size = new System.Drawing.Size(15, 14);
                    this.cbTemporarilyFree[i].TabIndex = 43;
                    this.cbTemporarilyFree[i].UseVisualStyleBackColor = true;
                    this.cbTemporarilyFree[i].CheckedChanged += new System.EventHandler(this.cbTemporarilyFree_CheckedChanged);

                    //
                    // nudOnlineCheckFreqDays
                    //
                    this.nudOnlineCheckFreqDays[i] = new System.Windows.Forms.NumericUpDown();
                    this.nudOnlineCheckFreqDays[i].Enabled = false;
                    this.nudOnlineCheckFreqDays[i].Location = new System.Drawing.Point(leftFrame + i * deltaX, lVerifyTemporarilyFreeFreqDays.Location.Y - vSep);
                    // new decimal(new int[] {62,0,0,0}) builds 62 from its low word with zero
                    // scale and sign. Together with minimum 1 and default 15, this bounds the
                    // interval to 1..62 days, and setting Value outside that range throws
                    // ArgumentOutOfRangeException.
                    this.nudOnlineCheckFreqDays[i].Maximum = new decimal(new int[] {
          62,
          0,
          0,
          0});
                    this.nudOnlineCheckFreqDays[i].Minimum = new decimal(new int[] {
          1,
          0,
          0,
          0});
                    this.nudOnlineCheckFreqDays[i].Value = new decimal(new int[] {
          15,
          0,
          0,
          0});
                    this.nudOnlineCheckFreqDays[i].Name = "nudOnlineCheckFreqDays|" + i.ToString();
                    // The frequency box keeps a fixed width of 60 pixels instead of controlWidth,
                    // since it holds at most two digits.
                    this.nudOnlineCheckFreqDays[i].Size = new System.Drawing.Size(60, 19);
                    this.nudOnlineCheckFreqDays[i].TabIndex = 31;
                    this.nudOnlineCheckFreqDays[i].ValueChanged += new System.EventHandler(this.nudOnlineCheckFreqDays_ValueChanged);

                    //
                    // dtpNextValidityNoticeDate
                    //
                    this.dtpNextValidityNoticeDate[i] = new System.Windows.Forms.DateTimePicker();
                    this.dtpNextValidityNoticeDate[i].CustomFormat = "yyyy-MM-dd HH:mm (UTC)";
                    this.dtpNextValidityNoticeDate[i].Enabled = false;
                    this.dtpNextValidityNoticeDate[i].Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                    this.dtpNextValidityNoticeDate[i].Location = new System.Drawing.Point(leftFrame + i * deltaX, lNextValidityNoticeDate.Location.Y - vSep);
                    this.dtpNextValidityNoticeDate[i].Name = "dtpNextValidityNoticeDate|" + i.ToString();
                    this.dtpNextValidityNoticeDate[i].Size = new System.Drawing.Size(controlWidth, 19);
                    this.dtpNextValidityNoticeDate[i].TabIndex = 45;
                    this.dtpNextValidityNoticeDate[i].ValueChanged += new System.EventHandler(this.dtpNextValidityNoticeDate_ValueChanged);

                    //
                    // tbSerialNr
                    //
                    this.tbSerialNr[i] = new System.Windows.Forms.TextBox();
                    this.tbSerialNr[i].Font = new System.Drawing.Font("MS UI Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                    this.tbSerialNr[i].Location = new System.Drawing.Point(leftFrame + i * deltaX, lSerialNr.Location.Y - vSep);
                    this.tbSerialNr[i].Name = "tbSerialNr|" + i.ToString();
                    this.tbSerialNr[i].ReadOnly = true;
                    this.tbSerialNr[i].Size = new System.Drawing.Size(controlWidth, 18);
                    this.tbSerialNr[i].TabIndex = 47;
                   

                    // ResumeLayout(false) re-enables layout without running it. The single layout
                    // pass happens once at the end of the method.
                    pInfo.ResumeLayout(false);
                    this.ResumeLayout(false);

                    // Controls are added only after they are fully configured. The Add order sets
                    // their order in pInfo.Controls, while their position comes from Location
                    // alone.
                    pInfo.Controls.Add(cbSelection[i]);
                    pInfo.Controls.Add(tbSerialNr[i]);
                    pInfo.Controls.Add(tbProgramVersion[i]);
                    pInfo.Controls.Add(tbProgramName[i]);
                    pInfo.Controls.Add(dtpNextValidityNoticeDate[i]);
                    pInfo.Controls.Add(rbSelection[i]);
                    pInfo.Controls.Add(nudOnlineCheckFreqDays[i]);
                    pInfo.Controls.Add(cbTemporarilyFree[i]);
                    pInfo.Controls.Add(dtpNextOnlineCheckDate[i]);
                    pInfo.Controls.Add(dtpLicenseValidityDate[i]);
                    pInfo.Controls.Add(tbUserName[i]);
                    pInfo.Controls.Add(cbRunAtStartUp[i]);
                    pInfo.Controls.Add(cbPaidLicense[i]);
                    pInfo.Controls.Add(tbUserEmail[i]);
                    pInfo.Controls.Add(tbMACAddress[i]);

                }

                // The panel width covers at most four columns: licCt = 2 gives 5 + 250*2 = 505,
                // and licCt = 6 gives 5 + 140*4 = 565, so columns from the fifth on start beyond
                // that width. An empty list gives a width of 5.
                pInfo.Width = leftFrame + deltaX * Math.Min(4, licCt);
                // The form follows the panel plus 30 pixels, and both buttons are 40 pixels
                // narrower than the form. A 565-pixel panel gives a form width of pInfo.X + 595
                // and buttons of pInfo.X + 555.
                this.Width = pInfo.Location.X + pInfo.Width + 30; // Panel width + frame
                bCloseForm.Width = this.Width - 40;
                bSaveUpdates.Width = this.Width - 40;

                // This final layout pass runs once all columns exist, because the per-column
                // ResumeLayout(false) calls did not lay anything out.
                pInfo.PerformLayout();
                this.PerformLayout();
            }

            /// <summary>
            /// Shows licenseList and binds edits to those same License objects. rbSelectionOn shows
            /// single selection and cbSelectionOn shows multiple selection. maintenanceMode unlocks
            /// most fields, while creationMode also unlocks the user name and e-mail and forces
            /// maintenance mode on.
            /// </summary>
            public LicenseViewerEditorSelectorForm(License[] licenseList, bool rbSelectionOn = false, bool cbSelectionOn = false, bool maintenanceMode = false, bool creationMode = false)
	    {

		// in creation mode maintenancemode must be on:
		if (creationMode) maintenanceMode = true;

		// Both arrays must exist before any control is filled, because the change handlers write
		// into changesMade and selectedLicenses as soon as a Text, Value or Checked is assigned.
		selectedLicenses = new bool[licenseList.Length];
		changesMade = new bool[licenseList.Length];

		for (int i=0; i < licenseList.Length; i++) {
		    selectedLicenses[i] = false;
		}

		maintenanceModeX = maintenanceMode;
		// licenses is the caller's own array of License objects, so handler edits change the
		// caller's objects directly rather than copies.
		licenses = licenseList;
		// initializePanelComponent reads pInfo, the row labels' positions and the two buttons, so
		// it runs after InitializeComponent. initializeLanguage then sets the label texts.
		InitializeComponent();
		initializePanelComponent(licenseList.Length, creationMode);			      
		initializeLanguage();

		this.Text = "";



		lError.Visible = false;


		cbAllowChanges.Visible = maintenanceMode;

		bSaveUpdates.Enabled = maintenanceMode;
		bSaveUpdates.Visible = maintenanceMode;

		bSelectLicense.Visible = rbSelectionOn || cbSelectionOn;

		// Per column, program name, version, MAC address, the three flags, the dates and the
		// frequency follow maintenanceMode, while user name and e-mail follow creationMode alone.
		// Because creationMode forces maintenanceMode, creation unlocks every one of these fields.
		for (int i =0; i < licenseList.Length; i++)
		{
		    tbSerialNr[i].ReadOnly = false;
		    tbProgramName[i].ReadOnly = !(maintenanceMode ); 
		    tbProgramVersion[i].ReadOnly = !(maintenanceMode ); 
		    cbRunAtStartUp[i].Enabled = maintenanceMode ;
		    cbPaidLicense[i].Enabled = maintenanceMode ;
		    cbTemporarilyFree[i].Enabled = maintenanceMode ;
		    tbMACAddress[i].ReadOnly = !(maintenanceMode );
		    tbUserName[i].ReadOnly = !(creationMode );
		    tbUserEmail[i].ReadOnly = !(creationMode );
		    dtpLicenseValidityDate[i].Enabled = maintenanceMode ;
		    dtpNextValidityNoticeDate[i].Enabled = maintenanceMode ;
		    nudOnlineCheckFreqDays[i].Enabled = maintenanceMode ;
		    dtpNextOnlineCheckDate[i].Enabled = maintenanceMode ;
		    rbSelection[i].Enabled = rbSelectionOn ;
		    rbSelection[i].Visible = rbSelectionOn;
		    // New controls start unchecked, so clearing Checked here raises no CheckedChanged and
		    // leaves selectedLicenses false.
		    rbSelection[i].Checked = false;

		    cbSelection[i].Enabled = cbSelectionOn ;
		    cbSelection[i].Visible = cbSelectionOn ;
		    cbSelection[i].Checked = false;

		    // Each assignment below fires the matching handler when the value differs from the
		    // control's current one. That handler writes the value back into the same License and
		    // sets changesMade[i]. The version handler replaces licenseProgramVersion with a new
		    // DottedNumberString parsed from the displayed text.
		    tbSerialNr[i].Text = licenseList[i].licenseSerialNr;
		    tbProgramName[i].Text = licenseList[i].licenseProgramName;
		    tbProgramVersion[i].Text = licenseList[i].licenseProgramVersion.ToString();
		    cbRunAtStartUp[i].Checked = licenseList[i].runAtStartUp;
		    cbPaidLicense[i].Checked = licenseList[i].paidLicense;
		    cbTemporarilyFree[i].Checked = licenseList[i].temporarilyFree;
		    tbMACAddress[i].Text = licenseList[i].MACAddress;
		    tbUserName[i].Text = licenseList[i].userName;
		    tbUserEmail[i].Text = licenseList[i].userEmail;
		    // Assigning a date outside the picker's MinDate..MaxDate range throws
		    // ArgumentOutOfRangeException, which includes a license holding DateTime.MinValue.
		    dtpLicenseValidityDate[i].Value = licenseList[i].licenseValidityDateUTC;
		    dtpNextValidityNoticeDate[i].Value = licenseList[i].nextValidityNoticeDateUTC;
		    // A stored frequency outside 1..62 throws ArgumentOutOfRangeException here, because
		    // the control's range is fixed in initializePanelComponent.
		    nudOnlineCheckFreqDays[i].Value = licenseList[i].onlineCheckFreqDays;
		    dtpNextOnlineCheckDate[i].Value = licenseList[i].nextOnLineCheckDateUTC;

		}
		// Resets the flags that filling the controls set, so changesMade records only edits made
		// after the form is built.
		for (int i=0; i < licenseList.Length; i++) {
		    changesMade[i] = false;
		}
		// The allow-changes box is visible only in maintenance mode and starts checked only when
		// creating.
		cbAllowChanges.Checked = creationMode;
		FormControl.optimizeSizeLocation(this, true, true, -1, -1);
	    }

            /// <summary>
            /// Sets the row labels, the allow-changes box and the close button from
            /// LanguageDependentStrings. It can run again later to relabel the form without
            /// touching the license columns.
            /// </summary>
            public void initializeLanguage(bool firstTime = false)
            {
                this.lProgramName.Text = LanguageDependentStrings.lProgramName;
                this.lProgramVersion.Text = LanguageDependentStrings.lProgramVersion;
                this.lPaidLicense.Text = LanguageDependentStrings.lPaidLicense;
                this.lTemporarilyFree.Text = LanguageDependentStrings.lTemporarilyFree;
                this.lMACAddress.Text = LanguageDependentStrings.lMACAddress;
                this.lUserName.Text = LanguageDependentStrings.lUserName;
                this.lUserEmail.Text = LanguageDependentStrings.lUserEmail;
                this.lLicenseValidityDate.Text = LanguageDependentStrings.lLicenseValidityDate;
                // The frequency row label lVerifyTemporarilyFreeFreqDays takes the
                // lOnlineCheckFreqDays string, and nudOnlineCheckFreqDays is aligned to that same
                // row.
                this.lVerifyTemporarilyFreeFreqDays.Text = LanguageDependentStrings.lOnlineCheckFreqDays;
                this.lNextOnlineCheckDate.Text = LanguageDependentStrings.lNextOnlineCheckDate;
                this.cbAllowChanges.Text = LanguageDependentStrings.cbAllowChanges;
                this.bCloseForm.Text = LanguageDependentStrings.bCloseForm;
            }

            /// <summary>
            /// The index comes from the Name suffix: for "tbUserName|3", IndexOf("|") is 10 and
            /// Substring(11) is "3", so licenses[3] is updated. userNameChangeRequest is set in
            /// addition to changesMade, including when the constructor fills in a non-empty name.
            /// </summary>
            private void tbUserName_TextChanged(object sender, EventArgs e)
            {
                TextBox t = (TextBox)sender;
                int idx = Convert.ToInt32(t.Name.Substring(t.Name.IndexOf("|") + 1));
                licenses[idx].userName = t.Text;
                userNameChangeRequest = true;
                changesMade[idx] = true;
            }

            /// <summary>
            /// Same index lookup as the user name handler, but it stores the e-mail and raises
            /// userEmailChangeRequest.
            /// </summary>
            private void tbUserEmail_TextChanged(object sender, EventArgs e)
            {
                TextBox t = (TextBox)sender;
                int idx = Convert.ToInt32(t.Name.Substring(t.Name.IndexOf("|") + 1));
                licenses[idx].userEmail = t.Text;
                userEmailChangeRequest = true;
                changesMade[idx] = true;
            }

            /// <summary>
            /// Stores the raw text on every keystroke, so clearing the box leaves an empty program
            /// name in the license.
            /// </summary>
            private void tbProgramName_TextChanged(object sender, EventArgs e)
            {
                TextBox t = (TextBox)sender;
                int idx = Convert.ToInt32(t.Name.Substring(t.Name.IndexOf("|") + 1));
                licenses[idx].licenseProgramName = t.Text;
                changesMade[idx] = true;
            }

            /// <summary>
            /// Re-parses the whole text into a new DottedNumberString on every keystroke, so a
            /// partly typed version is stored as it stands.
            /// </summary>
            private void tbProgramVersion_TextChanged(object sender, EventArgs e)
            {
                TextBox t = (TextBox)sender;
                int idx = Convert.ToInt32(t.Name.Substring(t.Name.IndexOf("|") + 1));
                licenses[idx].licenseProgramVersion = new DottedNumberString(t.Text, 0);
                changesMade[idx] = true;
            }

            private void cbPaidLicense_TextChanged(object sender, EventArgs e)
            {
                TextBox t = (TextBox)sender;
                int idx = Convert.ToInt32(t.Name.Substring(t.Name.IndexOf("|") + 1));
                licenses[idx].paidLicense = (t.Text == "Y");
                changesMade[idx] = true;
            }


            /// <summary>
            /// Saves the MAC address text exactly as typed, on every change.
            /// </summary>
            private void tbMACAddress_TextChanged(object sender, EventArgs e)
            {
                TextBox t = (TextBox)sender;
                int idx = Convert.ToInt32(t.Name.Substring(t.Name.IndexOf("|") + 1));
                licenses[idx].MACAddress = t.Text;
                changesMade[idx] = true;
            }

            /// <summary>
            /// Stores the picker value as it stands; the "(UTC)" text in the format only labels the
            /// display, and no time zone conversion happens here.
            /// </summary>
            private void dtpLicenseValidityDate_ValueChanged(object sender, EventArgs e)
            {
                DateTimePicker t = (DateTimePicker)sender;
                int idx = Convert.ToInt32(t.Name.Substring(t.Name.IndexOf("|") + 1));
                licenses[idx].licenseValidityDateUTC = t.Value;
                changesMade[idx] = true;
            }



            /// <summary>
            /// The control keeps Value within 1..62, so the cast to int stays small and positive.
            /// </summary>
            private void nudOnlineCheckFreqDays_ValueChanged(object sender, EventArgs e)
            {
                NumericUpDown t = (NumericUpDown)sender;
                int idx = Convert.ToInt32(t.Name.Substring(t.Name.IndexOf("|") + 1));
                licenses[idx].onlineCheckFreqDays = (int)t.Value;
                changesMade[idx] = true;
            }

            /// <summary>
            /// Same pattern as the validity date: the picker value goes into nextOnLineCheckDateUTC
            /// unchanged.
            /// </summary>
            private void dtpNextOnlineCheckDate_ValueChanged(object sender, EventArgs e)
            {
                DateTimePicker t = (DateTimePicker)sender;
                int idx = Convert.ToInt32(t.Name.Substring(t.Name.IndexOf("|") + 1));
                licenses[idx].nextOnLineCheckDateUTC = t.Value;
                changesMade[idx] = true;
            }

            /// <summary>
            /// The box is enabled only in maintenance mode, so outside it only the constructor's
            /// filling reaches this handler.
            /// </summary>
            private void cbRunAtStartUp_CheckedChanged(object sender, EventArgs e)
            {
                CheckBox t = (CheckBox)sender;
                int idx = Convert.ToInt32(t.Name.Substring(t.Name.IndexOf("|") + 1));
                licenses[idx].runAtStartUp = (t.Checked);
                changesMade[idx] = true;
            }

            /// <summary>
            /// This handler runs for both the button being checked and the one being unchecked in
            /// the group, so selectedLicenses ends with one true entry at most. Selecting also sets
            /// changesMade, so changesMade does not distinguish selection from field edits.
            /// </summary>
            private void rbSelection_CheckedChanged(object sender, EventArgs e)
            {
                RadioButton t = (RadioButton)sender;
                int idx = Convert.ToInt32(t.Name.Substring(t.Name.IndexOf("|") + 1));
                selectedLicenses[idx] = (t.Checked);
                changesMade[idx] = true;
            }

            /// <summary>
            /// The check boxes are independent, so any number of selectedLicenses entries can be
            /// true; each toggle also marks changesMade.
            /// </summary>
            private void cbSelection_CheckedChanged(object sender, EventArgs e)
            {
                CheckBox t = (CheckBox)sender;
                int idx = Convert.ToInt32(t.Name.Substring(t.Name.IndexOf("|") + 1));
                selectedLicenses[idx] = (t.Checked);
                changesMade[idx] = true;
            }

            /// <summary>
            /// This is the handler wired to the paid check box in initializePanelComponent; it
            /// stores Checked directly.
            /// </summary>
            private void cbPaidLicense_CheckedChanged(object sender, EventArgs e)
            {
                CheckBox t = (CheckBox)sender;
                int idx = Convert.ToInt32(t.Name.Substring(t.Name.IndexOf("|") + 1));
                licenses[idx].paidLicense = (t.Checked);
                changesMade[idx] = true;
            }




            /// <summary>
            /// Stores the temporarily-free flag from Checked and marks the column as changed.
            /// </summary>
            private void cbTemporarilyFree_CheckedChanged(object sender, EventArgs e)
            {
                CheckBox t = (CheckBox)sender;
                int idx = Convert.ToInt32(t.Name.Substring(t.Name.IndexOf("|") + 1));
                licenses[idx].temporarilyFree = t.Checked;
                changesMade[idx] = true;
            }

        }
    }
}
