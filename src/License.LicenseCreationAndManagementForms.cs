/*
 * Builds and drives two nested WinForms dialogs of License. The creation dialog switches between a
 * request mode and an entry mode. In request mode the user types a name and email and picks
 * request or already-have-key. In entry mode the user pastes a license key and verifies it.
 * initializeLanguage rewrites captions from LanguageDependentStrings when the language changes,
 * keeping mode-specific text. The management form's constructor lays out its controls, sizes the
 * form, resets it and picks the software publish directory.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Net.Mail;
using MimeKit;
using MailKit.Net.Smtp;
using System.Net.Mime;
using static QUAVIVIA.License;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using FluentFTP.Helpers;

namespace QUAVIVIA
{
    public partial class License : IDisposable
    {
        public partial class LicenseCreationForm : Form
        {
            /// <summary>
            /// Controls for both modes share screen positions: lLicenseKey and lUserFullName both
            /// sit at (18,212), tbLicenseKey covers the name and email boxes, and bVerifyLicenseKey
            /// overlaps the request buttons. customizeLicenceDisplay must therefore hide one set.
            /// Each button's DialogResult closes a modal dialog with OK, Ignore or Cancel. Request
            /// and verify both return OK, so the caller must know which mode was shown. A missing
            /// icon file only hides the icon.
            /// </summary>
            private void InitializeComponent()
            {
                this.lIntro = new System.Windows.Forms.Label();
                this.lPrefixedProgName = new System.Windows.Forms.Label();
                this.lPrefixedMACAddress = new System.Windows.Forms.Label();
                this.lLicenseKey = new System.Windows.Forms.Label();
                this.lUserFullName = new System.Windows.Forms.Label();
                this.lUserEmail = new System.Windows.Forms.Label();
                this.tbUserName = new System.Windows.Forms.TextBox();
                this.tbUserEmail = new System.Windows.Forms.TextBox();
                this.tbLicenseKey = new System.Windows.Forms.TextBox();
                this.bRequestLicense = new System.Windows.Forms.Button();
                this.bHasLicenseCode = new System.Windows.Forms.Button();
                this.bCancel = new System.Windows.Forms.Button();
                this.bVerifyLicenseKey = new System.Windows.Forms.Button();
                this.lDisclaimer = new System.Windows.Forms.Label();
                this.lForQUAVIVIASoftware = new System.Windows.Forms.Label();
                this.SuspendLayout();
                // 
                // lIntro
                // 
                this.lIntro.AutoSize = true;
                this.lIntro.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
                this.lIntro.ForeColor = System.Drawing.Color.Navy;
                this.lIntro.Location = new System.Drawing.Point(18, 22);
                this.lIntro.Name = "lIntro";
                this.lIntro.Size = new System.Drawing.Size(1128, 60);
                this.lIntro.TabIndex = 0;
                this.lIntro.Text = License.LanguageDependentStrings.lIntroReq;
                // 
                // lPrefixProgName
                // 
                this.lPrefixedProgName.AutoSize = true;
                this.lPrefixedProgName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                this.lPrefixedProgName.ForeColor = System.Drawing.Color.Navy;
                this.lPrefixedProgName.Location = new System.Drawing.Point(18, 123);
                this.lPrefixedProgName.Name = "lPrefixProgName";
                this.lPrefixedProgName.Size = new System.Drawing.Size(420, 28);
                this.lPrefixedProgName.TabIndex = 1;
                this.lPrefixedProgName.Text = License.LanguageDependentStrings.lPrefixProgNameReq;
                // 
                // lPrefixedMACAddress
                // 
                this.lPrefixedMACAddress.AutoSize = true;
                this.lPrefixedMACAddress.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                this.lPrefixedMACAddress.ForeColor = System.Drawing.Color.Navy;
                this.lPrefixedMACAddress.Location = new System.Drawing.Point(18, 166);
                this.lPrefixedMACAddress.Name = License.LanguageDependentStrings.lPrefixedMACAddress;
                this.lPrefixedMACAddress.Size = new System.Drawing.Size(686, 28);
                this.lPrefixedMACAddress.TabIndex = 2;
                this.lPrefixedMACAddress.Text = "The software will run only on the PC to which following MACAddress is linked:";
                // 
                // lLicenseKey
                // 
                this.lLicenseKey.AutoSize = true;
                this.lLicenseKey.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                this.lLicenseKey.ForeColor = System.Drawing.Color.Navy;
                this.lLicenseKey.Location = new System.Drawing.Point(18, 212);
                this.lLicenseKey.Name = "lLicenseKey";
                this.lLicenseKey.Size = new System.Drawing.Size(269, 28);
                this.lLicenseKey.TabIndex = 3;
                this.lLicenseKey.Text = License.LanguageDependentStrings.lLicenseKey;
                // 
                // lUserFullName
                // 
                this.lUserFullName.AutoSize = true;
                this.lUserFullName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                this.lUserFullName.ForeColor = System.Drawing.Color.Navy;
                this.lUserFullName.Location = new System.Drawing.Point(18, 212);
                this.lUserFullName.Name = "lUserFullName";
                this.lUserFullName.Size = new System.Drawing.Size(153, 28);
                this.lUserFullName.TabIndex = 4;
                this.lUserFullName.Text = "User's full name:";
                // 
                // lUserEmail
                // 
                this.lUserEmail.AutoSize = true;
                this.lUserEmail.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                this.lUserEmail.ForeColor = System.Drawing.Color.Navy;
                this.lUserEmail.Location = new System.Drawing.Point(18, 249);
                this.lUserEmail.Name = "lUserEmail";
                this.lUserEmail.Size = new System.Drawing.Size(192, 28);
                this.lUserEmail.TabIndex = 5;
                this.lUserEmail.Text = "User's email address:";
                // 
                // tbUserName
                // 
                this.tbUserName.Location = new System.Drawing.Point(305, 216);
                this.tbUserName.Name = "tbUserName";
                this.tbUserName.PlaceholderText = "user's full name";
                this.tbUserName.Size = new System.Drawing.Size(530, 27);
                this.tbUserName.TabIndex = 6;
                // 
                // tbUserEmail
                // 
                this.tbUserEmail.Location = new System.Drawing.Point(305, 253);
                this.tbUserEmail.Name = "tbUserEmail";
                this.tbUserEmail.PlaceholderText = "user's email address";
                this.tbUserEmail.Size = new System.Drawing.Size(530, 27);
                this.tbUserEmail.TabIndex = 7;
                // 
                // tbLicenseKey
                // 
                this.tbLicenseKey.Location = new System.Drawing.Point(24, 253);
                this.tbLicenseKey.Multiline = true;
                this.tbLicenseKey.Name = "tbLicenseKey";
                this.tbLicenseKey.PlaceholderText = "license key";
                this.tbLicenseKey.Size = new System.Drawing.Size(1184, 70);
                this.tbLicenseKey.TabIndex = 8;
                // 
                // bRequestLicense
                // 
                this.bRequestLicense.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.bRequestLicense.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                this.bRequestLicense.ForeColor = System.Drawing.Color.DarkRed;
                this.bRequestLicense.Location = new System.Drawing.Point(24, 343);
                this.bRequestLicense.Name = "bRequestLicense";
                this.bRequestLicense.Size = new System.Drawing.Size(631, 128);
                this.bRequestLicense.TabIndex = 9;
                this.bRequestLicense.Text = "bRequestLicense.Text";
                this.bRequestLicense.UseVisualStyleBackColor = true;
                // 
                // bHasLicenseCode
                // 
                this.bHasLicenseCode.DialogResult = System.Windows.Forms.DialogResult.Ignore;
                this.bHasLicenseCode.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                this.bHasLicenseCode.Location = new System.Drawing.Point(699, 343);
                this.bHasLicenseCode.Name = "bHasLicenseCode";
                this.bHasLicenseCode.Size = new System.Drawing.Size(235, 128);
                this.bHasLicenseCode.TabIndex = 10;
                this.bHasLicenseCode.Text = "I already have license key for this software";
                this.bHasLicenseCode.UseVisualStyleBackColor = true;
                // 
                // bCancel
                // 
                this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.bCancel.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                this.bCancel.Location = new System.Drawing.Point(973, 343);
                this.bCancel.Name = "bCancel";
                this.bCancel.Size = new System.Drawing.Size(235, 128);
                this.bCancel.TabIndex = 11;
                this.bCancel.Text = "CANCEL";
                this.bCancel.UseVisualStyleBackColor = true;
                // 
                // bVerifyLicenseKey
                // 
                this.bVerifyLicenseKey.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.bVerifyLicenseKey.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                this.bVerifyLicenseKey.ForeColor = System.Drawing.Color.DarkRed;
                this.bVerifyLicenseKey.Location = new System.Drawing.Point(24, 366);
                this.bVerifyLicenseKey.Name = "bVerifyLicenseKey";
                this.bVerifyLicenseKey.Size = new System.Drawing.Size(910, 83);
                this.bVerifyLicenseKey.TabIndex = 12;
                this.bVerifyLicenseKey.Text = "VERIFY THE LICENSE KEY";
                this.bVerifyLicenseKey.UseVisualStyleBackColor = true;
                // 
                // lDisclaimer
                // 
                this.lDisclaimer.AutoSize = true;
                this.lDisclaimer.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                this.lDisclaimer.ForeColor = System.Drawing.Color.Navy;
                this.lDisclaimer.Location = new System.Drawing.Point(24, 490);
                this.lDisclaimer.Name = "lDisclaimer";
                this.lDisclaimer.Size = new System.Drawing.Size(1181, 247);
                this.lDisclaimer.TabIndex = 13;
                this.lDisclaimer.Text = "lDisclaimer.Text";
                // 
                // lForQUAVIVIASoftware
                // 
                this.lForQUAVIVIASoftware.AutoSize = true;
                this.lForQUAVIVIASoftware.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                this.lForQUAVIVIASoftware.ForeColor = System.Drawing.Color.Navy;
                this.lForQUAVIVIASoftware.Location = new System.Drawing.Point(24, 770);
                this.lForQUAVIVIASoftware.Name = "lForQUAVIVIASoftware";
                this.lForQUAVIVIASoftware.Size = new System.Drawing.Size(352, 56);
                this.lForQUAVIVIASoftware.TabIndex = 14;
                this.lForQUAVIVIASoftware.Text = "For QUAVIVIA Software, Jane Doe\r\nwww.vendor-software.example\r\n";
                // 
                // LicenseCreationForm
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(1231, 844);
                this.Controls.Add(this.lForQUAVIVIASoftware);
                this.Controls.Add(this.lDisclaimer);
                this.Controls.Add(this.bVerifyLicenseKey);
                this.Controls.Add(this.bCancel);
                this.Controls.Add(this.bHasLicenseCode);
                this.Controls.Add(this.bRequestLicense);
                this.Controls.Add(this.tbLicenseKey);
                this.Controls.Add(this.tbUserEmail);
                this.Controls.Add(this.tbUserName);
                this.Controls.Add(this.lUserEmail);
                this.Controls.Add(this.lUserFullName);
                this.Controls.Add(this.lLicenseKey);
                this.Controls.Add(this.lPrefixedMACAddress);
                this.Controls.Add(this.lPrefixedProgName);
                this.Controls.Add(this.lIntro);
                try
                {
                    this.Icon = new Icon("QUAVIVIA License.ico");
                }
                catch (Exception)
                {
                    // Will get here  if QUAVIVIA License.ico is not found
                    this.ShowIcon = false;
                }
                this.Name = "LicenseCreationForm";
                this.Text = "LicenseCreationForm";
                this.ResumeLayout(false);
                this.PerformLayout();
            }

            /// <summary>
            /// Sets the dialog's mode by rewriting the shared labels and toggling which of the
            /// overlapping controls are visible. The program name and MAC address are appended to
            /// the current language's prefixes.
            /// </summary>
            public void customizeLicenceDisplay(bool set2EmailRequestMode, string programName, string macAddress)
            {
                // Request mode shows the name and email inputs with the request and have-key
                // buttons, and hides key entry.
                if (set2EmailRequestMode)
                {
                    this.lIntro.Text = License.LanguageDependentStrings.lIntroReq;
                    this.lPrefixedProgName.Text = License.LanguageDependentStrings.lPrefixProgNameReq + programName;
                    this.lPrefixedMACAddress.Text = License.LanguageDependentStrings.lPrefixedMACAddress + macAddress;

                    this.lUserFullName.Text = License.LanguageDependentStrings.lUserFullNameReq;
                    this.lUserEmail.Text = License.LanguageDependentStrings.lUserEmailReq;
                    this.bRequestLicense.Text = License.LanguageDependentStrings.bRequestLicense;
                    this.bHasLicenseCode.Text = License.LanguageDependentStrings.bHasLicenseCode;

                    this.lIntro.Visible = true;
                    this.lPrefixedProgName.Visible = true;
                    this.lPrefixedMACAddress.Visible = true;

                    this.lUserFullName.Visible = true;
                    this.tbUserName.Visible = true;
                    this.lUserEmail.Visible = true;
                    this.tbUserEmail.Visible = true;

                    // These occupy the same area as the name label and email box, so they must be
                    // hidden here.
                    lLicenseKey.Visible = false;
                    tbLicenseKey.Visible = false;

                    this.bRequestLicense.Visible = true;
                    this.bHasLicenseCode.Visible = true;

                    this.bVerifyLicenseKey.Visible = false;
                }
                else
                {
                    // Carries the email typed in request mode into the entry prompt. If the dialog
                    // starts directly in entry mode, the box is empty and an empty string is
                    // formatted in.
                    this.lIntro.Text = String.Format(License.LanguageDependentStrings.lIntroEntryFormat, tbUserEmail.Text);
                    this.lPrefixedProgName.Text = License.LanguageDependentStrings.lPrefixProgNameEntry + programName;
                    this.lPrefixedMACAddress.Text = License.LanguageDependentStrings.lPrefixedMACAddress + macAddress;

                    lLicenseKey.Text = License.LanguageDependentStrings.lLicenseKey;

                    this.lIntro.Visible = true;
                    this.lPrefixedProgName.Visible = true;
                    this.lPrefixedMACAddress.Visible = true;

                    // Hidden so they do not draw over lLicenseKey and tbLicenseKey, which share
                    // their positions.
                    this.lUserFullName.Visible = false;
                    this.tbUserName.Visible = false;
                    this.lUserEmail.Visible = false;
                    this.tbUserEmail.Visible = false;

                    this.lLicenseKey.Visible = true;
                    this.tbLicenseKey.Visible = true;

                    // Only one OK-returning button stays visible, so an OK result means verify in
                    // this mode.
                    this.bRequestLicense.Visible = false;
                    this.bHasLicenseCode.Visible = false;

                    this.bVerifyLicenseKey.Visible = true;
                }
            }

            /// <summary>
            /// Applies the active language to every fixed caption and placeholder. With firstTime,
            /// the intro and program-name label are reset to request-mode text. Otherwise they are
            /// replaced only when they still hold a known EN, NL or JA string, so mode-specific
            /// content survives a language switch.
            /// </summary>
            public void initializeLanguage(bool firstTime = false)
            {
                this.lDisclaimer.Text = LanguageDependentStrings.lDisclaimer;
                this.lForQUAVIVIASoftware.Text = LanguageDependentStrings.lForQUAVIVIASoftware;
                this.bCancel.Text = LanguageDependentStrings.bCancel;
                this.bVerifyLicenseKey.Text = LanguageDependentStrings.bVerifyLicenseKey;
                this.bRequestLicense.Text = LanguageDependentStrings.bRequestLicense;
                this.bHasLicenseCode.Text = LanguageDependentStrings.bHasLicenseCode;

                // Sets the bare prefix with no address; customizeLicenceDisplay is what appends
                // the MAC address.
                this.lPrefixedMACAddress.Text = LanguageDependentStrings.lPrefixedMACAddress;
                this.lLicenseKey.Text = LanguageDependentStrings.lLicenseKey;
                this.lUserFullName.Text = LanguageDependentStrings.lUserFullNameReq;
                this.lUserEmail.Text = LanguageDependentStrings.lUserEmailReq;

                this.tbUserName.PlaceholderText = LanguageDependentStrings.tbUserFullNamePH;
                this.tbUserEmail.PlaceholderText = LanguageDependentStrings.tbUserEmailPH;
                this.tbLicenseKey.PlaceholderText = LanguageDependentStrings.tbLicenseKeyPH;
                if (firstTime)
                {
                    this.lIntro.Text = LanguageDependentStrings.lIntroReq;
                    this.lPrefixedProgName.Text = LanguageDependentStrings.lPrefixProgNameReq + ExecutingProgram.ProgramName;
                }
                else
                {
                    // The entry-mode intro contains the formatted email, so it matches none of
                    // these and is left unchanged.
                    if (this.lIntro.Text == LanguageDependentStringsEN.lIntroReq || this.lIntro.Text == LanguageDependentStringsNL.lIntroReq || this.lIntro.Text == LanguageDependentStringsJA.lIntroReq)
                    {
                        this.lIntro.Text = LanguageDependentStrings.lIntroReq;
                    }
                    if (this.lPrefixedProgName.Text == LanguageDependentStringsEN.lPrefixProgNameReq || this.lPrefixedProgName.Text == LanguageDependentStringsNL.lPrefixProgNameReq || this.lPrefixedProgName.Text == LanguageDependentStringsJA.lPrefixProgNameReq)
                    {
                        this.lPrefixedProgName.Text = LanguageDependentStrings.lPrefixProgNameReq;
                    }
                    // Example: if the label holds the NL request prefix plus
                    // ExecutingProgram.ProgramName, it becomes the current language's request
                    // prefix plus the same name. A name passed to customizeLicenceDisplay that
                    // differs from ExecutingProgram.ProgramName matches no branch, so the label
                    // keeps its old language.
                    if (
                            this.lPrefixedProgName.Text == (LanguageDependentStringsEN.lPrefixProgNameReq + ExecutingProgram.ProgramName) ||
                            this.lPrefixedProgName.Text == (LanguageDependentStringsNL.lPrefixProgNameReq + ExecutingProgram.ProgramName) ||
                            this.lPrefixedProgName.Text == (LanguageDependentStringsJA.lPrefixProgNameReq + ExecutingProgram.ProgramName)
                       )
                    {
                        this.lPrefixedProgName.Text = LanguageDependentStrings.lPrefixProgNameReq + ExecutingProgram.ProgramName;
                    }

                    // Same translation for the entry-mode prefix, so either mode keeps its wording
                    // after a switch.
                    if (
                            this.lPrefixedProgName.Text == (LanguageDependentStringsEN.lPrefixProgNameEntry + ExecutingProgram.ProgramName) ||
                            this.lPrefixedProgName.Text == (LanguageDependentStringsNL.lPrefixProgNameEntry + ExecutingProgram.ProgramName) ||
                            this.lPrefixedProgName.Text == (LanguageDependentStringsJA.lPrefixProgNameEntry + ExecutingProgram.ProgramName)
                       )
                    {
                        this.lPrefixedProgName.Text = LanguageDependentStrings.lPrefixProgNameEntry + ExecutingProgram.ProgramName;
                    }
                }
            }
        }

        public partial class LicenseManagementForm : Form
        {
            /// <summary>
            /// Controls are created in field initializers, so they exist before
            /// InitializeComponentUsingCurrentLanguage positions them.
            /// </summary>
            private MenuStrip menuStrip = new MenuStrip();

            // Contents of the left panel
            private Panel pLeft = new Panel();
            private Button bDownloadFTPsite = new Button();
            private GroupBox gbIssuedLicenses = new GroupBox();
            Label lUserEmail = new Label();
            TextBox tbUserEmail = new TextBox();
            Label lUserMacAddress = new Label();
            TextBox tbUserMacAddress = new TextBox();
            TextBox tbProgramNameLic = new TextBox();
            CheckBox cbFilterDates = new CheckBox();
            Label lProgramIssuedLic = new Label();
            Label lLastUpdated = new Label();
            Label lStart = new Label();
            Label lEnd = new Label();
            DateTimePicker dtpStart = new DateTimePicker();
            DateTimePicker dtpEnd = new DateTimePicker();
            Button bCreateFilteredLicenseList = new Button();
            TextBox tbLicenseList = new TextBox();
            private System.ComponentModel.IContainer components;

            // Contents of the right panel
            private Panel pRight = new Panel();
            GroupBox gbSoftwarePublishing = new GroupBox();
            Label lErrorSwPublishing = new Label();
            Button bPublishSW = new Button();
            Button bClearDataCookieData = new Button();
            CheckBox cbUploadSw = new CheckBox();
            CheckBox cbUpdateSwStatusFile = new CheckBox();
            CheckBox cbInstallOnThisPC = new CheckBox();
            CheckBox cbIncludeAsPublicSW = new CheckBox();
            Label lLatestVersionFreeStatus = new Label();
            ComboBox cmbLatestVersionFreeStatus = new ComboBox();
            CheckBox cbRunAtStartUp = new CheckBox();
            Label lUpgrade = new Label();
            ComboBox cmbUpgrade = new ComboBox();
            TextBox tbProgVersionSW = new TextBox();
            Label lVersion = new Label();
            TextBox tbProgNameSW = new TextBox();
            Label lProgram = new Label();
            Label lAssociatedFileExtension = new Label();
            TextBox tbAssociatedFileExtension = new TextBox();

            GroupBox gbEditCreateLicense = new GroupBox();
            Label lLicenseFilename = new Label();
            TextBox tbLicenseFilename = new TextBox();
            Button bEditCreateLicense = new Button();
            Label lErrorEditLicensing = new Label();


            private bool progNameSWChangingEntered = false;
            private bool progNameSWChanging = false;
            private String progNameSW = null;
            private String progVersionSWT = null;
            private DottedNumberString progVersionSW = null;

            // This allDongleLicenseFilenamesFTP is used to record the list of dongle license file names on the
            //  FTP site. In the case of non-dongle license, this remains empty.
            string[] allDongleLicenseFilenamesFTP = new string[0];
            /// <summary>
            /// Starts as an empty array like the list above, so reading its Length before any
            /// assignment gives zero instead of throwing.
            /// </summary>
            string[] allDongleLicenseMACforEach = new string[0];
            /// <summary>
            /// Null until assigned elsewhere.
            /// </summary>
            string[] licenseFileNames;

            /// <summary>
            /// Builds the form under a wait cursor, then chooses the publish directory from the
            /// configured candidates.
            /// </summary>
            public LicenseManagementForm()
            {
                // The cursor is saved so it can be restored once construction ends.
                var formerCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                InitializeComponentUsingCurrentLanguage();
                FormControl.optimizeSizeLocation(this, true, true, -1, -1);

                clearForm(true, null);
                // Enabled after clearForm, so publishing is available whatever state the reset
                // left the button in.
                bPublishSW.Enabled = true;

                // The loop scans from the last candidate to the first and overwrites on each hit,
                // so the existing directory with the lowest index wins. With candidates [A,B,C]
                // where A and C exist, C is assigned first, then A, and the result is A. If none
                // exist, License.softwarePublishDirectory keeps its prior value.
                for (int i = (FileNames.softwarePublishDirectory.Length - 1); i >= 0; i--)
                {
                    if (System.IO.Directory.Exists(FileNames.softwarePublishDirectory[i]))
                    {
                        License.softwarePublishDirectory = FileNames.softwarePublishDirectory[i];
                    }
                }

                Cursor.Current = formerCursor;
            }

            /// <summary>
            /// components may be null when no container-managed components were created.
            /// base.Dispose runs either way.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }
    }
}
