using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;


using static QUAVIVIA.License;


namespace QUAVIVIA
{
    public partial class License : IDisposable
    {
        public partial class LicenseManagementForm : Form
        {
            void InitializeComponentUsingCurrentLanguage()
            {
                Size sizeOfForm = new( 1500, 670 );
                int yDistanceOffset = 3;
                int distance = 12, widthOfScrollBarsAndGaps = 35;

                int heightOfLeftAndRightSize = 800;

                ClientSize = sizeOfForm;

                AutoScaleDimensions = new SizeF( 8F, 20F );
                AutoScaleMode = AutoScaleMode.Font;
                Name = "LicenseManagementForm";
                Text = "QUAVIVIA License Management - " + ExecutingProgram.ProgramName.ToString() + " " + ExecutingProgram.ProgramVersion;
                ShowIcon = false;


                lUserEmail.SuspendLayout();
                tbUserEmail.SuspendLayout();

                lUserMacAddress.SuspendLayout();
                tbUserMacAddress.SuspendLayout();
                tbProgramNameLic.SuspendLayout();
                cbFilterDates.SuspendLayout();
                lProgramIssuedLic.SuspendLayout();
                lLastUpdated.SuspendLayout();
                lStart.SuspendLayout();
                lEnd.SuspendLayout();
                dtpStart.SuspendLayout();
                dtpEnd.SuspendLayout();
                bCreateFilteredLicenseList.SuspendLayout();
                tbLicenseList.SuspendLayout();



                lErrorSwPublishing.SuspendLayout();
                bPublishSW.SuspendLayout();
                bClearDataCookieData.SuspendLayout();
                cbUploadSw.SuspendLayout();
                cbUpdateSwStatusFile.SuspendLayout();
                cbInstallOnThisPC.SuspendLayout();
                cbIncludeAsPublicSW.SuspendLayout();
                lLatestVersionFreeStatus.SuspendLayout();
                cmbLatestVersionFreeStatus.SuspendLayout();
                cbRunAtStartUp.SuspendLayout();

                lUpgrade.SuspendLayout();
                cmbUpgrade.SuspendLayout();
                tbProgVersionSW.SuspendLayout();
                lVersion.SuspendLayout();
                tbProgNameSW.SuspendLayout();
                lProgram.SuspendLayout();
                lAssociatedFileExtension.SuspendLayout();
                tbAssociatedFileExtension.SuspendLayout();

                lLicenseFilename.SuspendLayout();
                tbLicenseFilename.SuspendLayout();
                bEditCreateLicense.SuspendLayout();
                lErrorEditLicensing.SuspendLayout();

                bDownloadFTPsite.SuspendLayout();
                gbIssuedLicenses.SuspendLayout();
                gbSoftwarePublishing.SuspendLayout();
                gbEditCreateLicense.SuspendLayout();
                menuStrip.SuspendLayout();
                pLeft.SuspendLayout();
                pRight.SuspendLayout();
                SuspendLayout();

                menuStrip.TabIndex = 3;

                // left

                pLeft.TabIndex = 6;

                bDownloadFTPsite.TabIndex = 7;
                gbIssuedLicenses.TabIndex = 8;

                lUserEmail.TabIndex = 9;
                tbUserEmail.TabIndex = 10;
                lUserMacAddress.TabIndex = 11;
                tbUserMacAddress.TabIndex = 12;
                lProgramIssuedLic.TabIndex = 13;
                tbProgramNameLic.TabIndex = 14;
                cbFilterDates.TabIndex = 15;
                lLastUpdated.TabIndex = 16;
                lStart.TabIndex = 17;
                dtpStart.TabIndex = 18;
                lEnd.TabIndex = 19;
                dtpEnd.TabIndex = 20;
                bCreateFilteredLicenseList.TabIndex = 21;
                tbLicenseList.TabIndex = 22;

                // right   

                pRight.TabIndex = 25;

                gbSoftwarePublishing.TabIndex = 26;

                lErrorSwPublishing.TabIndex = 27;
                bPublishSW.TabIndex = 28;
                bClearDataCookieData.TabIndex = 29;
                cbUploadSw.TabIndex = 30;
                cbUpdateSwStatusFile.TabIndex = 31;
                cbInstallOnThisPC.TabIndex = 32;
                cbIncludeAsPublicSW.TabIndex = 33;
                lLatestVersionFreeStatus.TabIndex = 34;
                cmbLatestVersionFreeStatus.TabIndex = 35;
                cbRunAtStartUp.TabIndex = 36;
                lUpgrade.TabIndex = 37;
                cmbUpgrade.TabIndex = 38;
                tbProgVersionSW.TabIndex = 39;
                lVersion.TabIndex = 40;
                tbProgNameSW.TabIndex = 41;
                lProgram.TabIndex = 42;
                lAssociatedFileExtension.TabIndex = 43;
                tbAssociatedFileExtension.TabIndex = 44;

                gbEditCreateLicense.TabIndex = 46;

                lLicenseFilename.TabIndex = 47;
                tbLicenseFilename.TabIndex = 48;
                bEditCreateLicense.TabIndex = 49;
                lErrorEditLicensing.TabIndex = 50;

                Controls.Add( menuStrip );
                MainMenuStrip = menuStrip;
                Controls.Add( pLeft );
                Controls.Add( pRight );


                // menu

                menuStrip.ImageScalingSize = new Size( 24, 24 );
                menuStrip.Location = new Point( 0, 0 );
                menuStrip.Name = "menuStrip";
                menuStrip.Size = new Size( ClientSize.Width, 24 );
                menuStrip.AutoSize = true;
                menuStrip.Text = "menuStrip";
                menuStrip.ResumeLayout( false );
                menuStrip.PerformLayout();


                // left

                pLeft.Location = new Point( 5, menuStrip.Height + distance );
                pLeft.Size = new Size( ClientSize.Width / 2 - distance * 2, heightOfLeftAndRightSize );

                pLeft.AutoScroll = true;
                pLeft.Controls.Add( bDownloadFTPsite );
                pLeft.Controls.Add( gbIssuedLicenses );

                // Download actual ftp-site
                bDownloadFTPsite.Location = new Point( distance, 7 );
                bDownloadFTPsite.Name = "bDownloadFTPsite";
                bDownloadFTPsite.Size = new Size( pLeft.Width - 2 * distance - widthOfScrollBarsAndGaps, 35 );
                bDownloadFTPsite.Text = LanguageDependentStrings.bDownloadFTPsite;
                bDownloadFTPsite.UseVisualStyleBackColor = true;
                bDownloadFTPsite.Click += new EventHandler( bDownloadFTPsite_Click );

                bDownloadFTPsite.ResumeLayout( false );
                bDownloadFTPsite.PerformLayout();

                gbIssuedLicenses.Location = new Point( distance, bDownloadFTPsite.Location.Y + bDownloadFTPsite.Height + distance );
                gbIssuedLicenses.Name = "gbIssuedLicenses";
                gbIssuedLicenses.Size = new Size( pLeft.Width - 2 * distance - widthOfScrollBarsAndGaps, pLeft.Height - bDownloadFTPsite.Height - distance * 2 );
                gbIssuedLicenses.Text = "Issued Licenses";
                gbIssuedLicenses.Controls.Add( tbLicenseList );
                gbIssuedLicenses.Controls.Add( bCreateFilteredLicenseList );
                gbIssuedLicenses.Controls.Add( dtpEnd );
                gbIssuedLicenses.Controls.Add( dtpStart );
                gbIssuedLicenses.Controls.Add( lEnd );
                gbIssuedLicenses.Controls.Add( lStart );
                gbIssuedLicenses.Controls.Add( lLastUpdated );
                gbIssuedLicenses.Controls.Add( cbFilterDates );
                gbIssuedLicenses.Controls.Add( lProgramIssuedLic );
                gbIssuedLicenses.Controls.Add( tbProgramNameLic );
                gbIssuedLicenses.Controls.Add( tbUserMacAddress );
                gbIssuedLicenses.Controls.Add( lUserMacAddress );
                gbIssuedLicenses.Controls.Add( tbUserEmail );
                gbIssuedLicenses.Controls.Add( lUserEmail );


                lUserEmail.AutoSize = true;
                lUserEmail.Location = new Point( distance, 32 );
                lUserEmail.Name = "lUserEmail";
                lUserEmail.Size = new Size( 60, 20 );
                lUserEmail.Text = "User Email:";
                lUserEmail.ResumeLayout( false );
                lUserEmail.PerformLayout();

                tbUserEmail.Location = new Point( lUserEmail.Location.X + lUserEmail.Width + distance, lUserEmail.Location.Y - yDistanceOffset );
                tbUserEmail.Name = "tbUserEmail";
                tbUserEmail.PlaceholderText = "email address";
                tbUserEmail.Size = new Size( gbIssuedLicenses.Width / 2 - lUserEmail.Width - distance * 3, 27 );
                tbUserEmail.ResumeLayout( false );
                tbUserEmail.PerformLayout();

                lUserMacAddress.AutoSize = true;
                lUserMacAddress.Location = new Point( tbUserEmail.Location.X + tbUserEmail.Width + distance, lUserEmail.Location.Y );
                lUserMacAddress.Name = "lUserMacAddress";
                lUserMacAddress.Size = new Size( 134, 20 );
                lUserMacAddress.Text = "User MAC Address:";
                lUserMacAddress.ResumeLayout( false );
                lUserMacAddress.PerformLayout();

                tbUserMacAddress.Location = new Point( lUserMacAddress.Location.X + lUserMacAddress.Width + distance, tbUserEmail.Location.Y );
                tbUserMacAddress.Name = "tbUserMacAddress";
                tbUserMacAddress.PlaceholderText = "MAC address";
                tbUserMacAddress.Size = new Size( gbIssuedLicenses.Width - tbUserMacAddress.Location.X - distance, 27 );
                tbUserMacAddress.ResumeLayout( false );
                tbUserMacAddress.PerformLayout();

                lProgramIssuedLic.AutoSize = true;
                lProgramIssuedLic.Location = new Point( distance, lUserEmail.Location.Y + lUserEmail.Height + distance );
                lProgramIssuedLic.Name = "lProgramIssuedLic";
                lProgramIssuedLic.Size = new Size( 66, 20 );
                lProgramIssuedLic.Text = "Program";
                lProgramIssuedLic.ResumeLayout( false );
                lProgramIssuedLic.PerformLayout();

                tbProgramNameLic.Location = new Point( lProgramIssuedLic.Location.X + lProgramIssuedLic.Width + distance, lProgramIssuedLic.Location.Y - yDistanceOffset );
                tbProgramNameLic.Name = "tbProgramNameLic";
                tbProgramNameLic.PlaceholderText = "program name as in  license";
                tbProgramNameLic.Size = new Size( gbIssuedLicenses.Width - tbProgramNameLic.Location.X - distance, 27 );
                tbProgramNameLic.ResumeLayout( false );
                tbProgramNameLic.PerformLayout();

                cbFilterDates.AutoSize = true;
                cbFilterDates.Location = new Point( distance, lProgramIssuedLic.Location.Y + lProgramIssuedLic.Height + distance );
                cbFilterDates.Name = "cbFilterDates";
                cbFilterDates.Size = new Size( 106, 24 );
                cbFilterDates.Text = "Filter Dates";
                cbFilterDates.UseVisualStyleBackColor = true;
                cbFilterDates.ResumeLayout( false );
                cbFilterDates.PerformLayout();

                lLastUpdated.AutoSize = true;
                lLastUpdated.Location = new Point( distance * 3, cbFilterDates.Location.Y + cbFilterDates.Height + distance );
                lLastUpdated.Name = "lLastUpdated";
                lLastUpdated.Size = new Size( 198, 20 );
                lLastUpdated.Text = "Last Updated between (UTC)";
                lLastUpdated.ResumeLayout( false );
                lLastUpdated.PerformLayout();

                lStart.AutoSize = true;
                lStart.Location = new Point( distance * 3, lLastUpdated.Location.Y + lLastUpdated.Height + distance );
                lStart.Name = "lStart";
                lStart.Size = new Size( 40, 20 );
                lStart.Text = "Start";
                lStart.ResumeLayout( false );
                lStart.PerformLayout();

                dtpStart.Location = new Point( lStart.Location.X + lStart.Width + distance, lStart.Location.Y - yDistanceOffset );
                dtpStart.Name = "dtpStart";
                dtpStart.Size = new Size( 330, 27 );
                dtpStart.Value = new DateTime( 2000, 1, 1, 0, 0, 0, 0 );
                dtpStart.ValueChanged += new EventHandler( dtpStart_ValueChanged );
                dtpStart.ResumeLayout( false );
                dtpStart.PerformLayout();

                lEnd.AutoSize = true;
                lEnd.Location = new Point( dtpStart.Location.X + dtpStart.Width + distance * 2, lStart.Location.Y );
                lEnd.Name = "lEnd";
                lEnd.Size = new Size( 34, 20 );
                lEnd.Text = "End";
                lEnd.ResumeLayout( false );
                lEnd.PerformLayout();

                dtpEnd.Location = new Point( lEnd.Location.X + lEnd.Width + distance, dtpStart.Location.Y );
                dtpEnd.Name = "dtpEnd";
                dtpEnd.Size = new Size( 330, 27 );
                dtpEnd.Value = new DateTime( 2222, 12, 31, 23, 59, 0, 0 );
                dtpEnd.ValueChanged += new EventHandler( dtpEnd_ValueChanged );
                dtpEnd.ResumeLayout( false );
                dtpEnd.PerformLayout();

                bCreateFilteredLicenseList.Location = new Point( distance, dtpEnd.Location.Y + dtpEnd.Height + distance * 2 );
                bCreateFilteredLicenseList.Name = "bCreateFilteredLicenseList";
                bCreateFilteredLicenseList.Size = new Size( gbIssuedLicenses.Width - distance * 2, 35 );
                bCreateFilteredLicenseList.Text = "Create Filtered License List";
                bCreateFilteredLicenseList.UseVisualStyleBackColor = true;
                bCreateFilteredLicenseList.Click += new EventHandler( bCreateFilteredLicenseList_Click );
                bCreateFilteredLicenseList.ResumeLayout( false );
                bCreateFilteredLicenseList.PerformLayout();

                tbLicenseList.Font = new Font( "sans serif", 6F );
                tbLicenseList.Enabled = true;
                tbLicenseList.Location = new Point( distance, bCreateFilteredLicenseList.Location.Y + bCreateFilteredLicenseList.Height + distance * 2 );
                tbLicenseList.Multiline = true;
                tbLicenseList.Name = "tbLicenseList";
                tbLicenseList.ReadOnly = true;
                tbLicenseList.ScrollBars = ScrollBars.Both;
                tbLicenseList.Size = new Size( gbIssuedLicenses.Width - distance * 2, gbIssuedLicenses.Height - tbLicenseList.Location.Y - distance * 3 );
                tbLicenseList.ResumeLayout( false );
                tbLicenseList.PerformLayout();

                gbIssuedLicenses.ResumeLayout( false );
                gbIssuedLicenses.PerformLayout();

                pLeft.ResumeLayout( false );
                pLeft.PerformLayout();

                // right

                pRight.Location = new Point( pLeft.Location.X + pLeft.Width, pLeft.Location.Y );
                pRight.Size = new Size( ClientSize.Width - pLeft.Width - distance * 2, heightOfLeftAndRightSize );
                pRight.AutoScroll = true;
                pRight.Controls.Add( gbSoftwarePublishing );
                pRight.Controls.Add( gbEditCreateLicense );

                gbSoftwarePublishing.Location = new Point( distance, 5 );
                gbSoftwarePublishing.Name = "gbSoftwarePublishing";
                gbSoftwarePublishing.Size = new Size( pRight.Width - distance * 2 - widthOfScrollBarsAndGaps, 500 );
                gbSoftwarePublishing.Text = "Software Publishing and Downloading";
                gbSoftwarePublishing.Controls.Add( cbIncludeAsPublicSW );
                gbSoftwarePublishing.Controls.Add( tbAssociatedFileExtension );
                gbSoftwarePublishing.Controls.Add( lAssociatedFileExtension );
                gbSoftwarePublishing.Controls.Add( bClearDataCookieData );
                gbSoftwarePublishing.Controls.Add( lErrorSwPublishing );
                gbSoftwarePublishing.Controls.Add( bPublishSW );
                gbSoftwarePublishing.Controls.Add( cbUploadSw );
                gbSoftwarePublishing.Controls.Add( cbUpdateSwStatusFile );
                gbSoftwarePublishing.Controls.Add( cbInstallOnThisPC );
                gbSoftwarePublishing.Controls.Add( lLatestVersionFreeStatus );
                gbSoftwarePublishing.Controls.Add( cmbLatestVersionFreeStatus );
                gbSoftwarePublishing.Controls.Add( cbRunAtStartUp );
                gbSoftwarePublishing.Controls.Add( lUpgrade );
                gbSoftwarePublishing.Controls.Add( cmbUpgrade );
                gbSoftwarePublishing.Controls.Add( tbProgVersionSW );
                gbSoftwarePublishing.Controls.Add( lVersion );
                gbSoftwarePublishing.Controls.Add( tbProgNameSW );
                gbSoftwarePublishing.Controls.Add( lProgram );


                bClearDataCookieData.ForeColor = Color.Green;
                bClearDataCookieData.Location = new Point( distance, distance * 3 );
                bClearDataCookieData.Name = "bClearDataCookieData";
                bClearDataCookieData.Size = new Size( gbSoftwarePublishing.Width - distance * 2, 35 );
                bClearDataCookieData.TabIndex = 59;
                bClearDataCookieData.Text = LanguageDependentStrings.useCookieData;
                bClearDataCookieData.UseVisualStyleBackColor = true;
                bClearDataCookieData.Click += new EventHandler( bClearDataCookieData_Click );
                bClearDataCookieData.ResumeLayout( false );
                bClearDataCookieData.PerformLayout();

                lProgram.AutoSize = true;
                lProgram.Location = new Point( distance, bClearDataCookieData.Location.Y + distance * 4 );
                lProgram.Name = "lProgram";
                lProgram.Size = new Size( 69, 20 );
                lProgram.TabIndex = 60;
                lProgram.Text = "Program:";
                lProgram.ResumeLayout( false );
                lProgram.PerformLayout();

                tbProgNameSW.Location = new Point( lProgram.Location.X + lProgram.Width + distance, lProgram.Location.Y - yDistanceOffset );
                tbProgNameSW.Name = "tbProgNameSW";
                tbProgNameSW.PlaceholderText = "program name";
                tbProgNameSW.Size = new Size( 379, 27 );
                tbProgNameSW.TabIndex = 61;
                tbProgNameSW.TextChanged += new EventHandler( tbProgNameSW_TextChanged );
                tbProgNameSW.Leave += new EventHandler( tbProgNameSW_Leave );
                tbProgNameSW.Enter += new EventHandler( tbProgNameSW_Enter );
                tbProgNameSW.ResumeLayout( false );
                tbProgNameSW.PerformLayout();

                lVersion.AutoSize = true;
                lVersion.Location = new Point( tbProgNameSW.Location.X + tbProgNameSW.Width + distance * 2, lProgram.Location.Y );
                lVersion.Name = "lVersion";
                lVersion.Size = new Size( 60, 20 );
                lVersion.TabIndex = 62;
                lVersion.Text = LanguageDependentStrings.lVersion;
                lVersion.ResumeLayout( false );
                lVersion.PerformLayout();

                tbProgVersionSW.Location = new Point( lVersion.Location.X + lVersion.Width + distance, tbProgNameSW.Location.Y );
                tbProgVersionSW.Name = "tbProgVersionSW";
                tbProgVersionSW.PlaceholderText = "dotted string";
                tbProgVersionSW.Size = new Size( 200, 27 );
                tbProgVersionSW.TabIndex = 63;
                tbProgVersionSW.TextChanged += new EventHandler( tbProgVersionSW_TextChanged );
                tbProgVersionSW.ResumeLayout( false );
                tbProgVersionSW.PerformLayout();

                lUpgrade.AutoSize = true;
                lUpgrade.Location = new Point( distance, tbProgVersionSW.Location.Y + distance * 4 );
                lUpgrade.Name = "lUpgrade";
                lUpgrade.Size = new Size( 159, 20 );
                lUpgrade.TabIndex = 64;
                lUpgrade.Text = LanguageDependentStrings.lUpgrade;
                lUpgrade.ResumeLayout( false );
                lUpgrade.PerformLayout();

                cmbUpgrade.FormattingEnabled = true;
                cmbUpgrade.Location = new Point( lUpgrade.Location.X + lUpgrade.Width + distance, lUpgrade.Location.Y - yDistanceOffset );
                cmbUpgrade.Name = "cmbUpgrade";
                cmbUpgrade.Size = new Size( 243, 28 );
                cmbUpgrade.TabIndex = 65;
                cmbUpgrade.ResumeLayout( false );
                cmbUpgrade.PerformLayout();

                lLatestVersionFreeStatus.AutoSize = true;
                lLatestVersionFreeStatus.Location = new Point( distance, cmbUpgrade.Location.Y + distance * 4 );
                lLatestVersionFreeStatus.Name = "lLatestVersionFreeStatus";
                lLatestVersionFreeStatus.Size = new Size( 179, 20 );
                lLatestVersionFreeStatus.TabIndex = 66;
                lLatestVersionFreeStatus.Text = LanguageDependentStrings.lLatestVersionFreeStatus;
                lLatestVersionFreeStatus.ResumeLayout( false );
                lLatestVersionFreeStatus.PerformLayout();

                cmbLatestVersionFreeStatus.FormattingEnabled = true;
                cmbLatestVersionFreeStatus.Location = new Point( lLatestVersionFreeStatus.Location.X + lLatestVersionFreeStatus.Width + distance, lLatestVersionFreeStatus.Location.Y - yDistanceOffset );
                cmbLatestVersionFreeStatus.Name = "cmbLatestVersionFreeStatus";
                cmbLatestVersionFreeStatus.Size = new Size( 244, 28 );
                cmbLatestVersionFreeStatus.TabIndex = 67;
                cmbLatestVersionFreeStatus.ResumeLayout( false );
                cmbLatestVersionFreeStatus.PerformLayout();

                cbInstallOnThisPC.AutoSize = true;
                cbInstallOnThisPC.Location = new Point( distance, cmbLatestVersionFreeStatus.Location.Y + distance * 4 );
                cbInstallOnThisPC.Size = new Size( 157, 44 );
                cbInstallOnThisPC.TabIndex = 68;
                cbInstallOnThisPC.Text = LanguageDependentStrings.cbInstallOnThisPC;
                cbInstallOnThisPC.UseVisualStyleBackColor = true;
                cbInstallOnThisPC.ResumeLayout( false );
                cbInstallOnThisPC.PerformLayout();

                cbUpdateSwStatusFile.AutoSize = true;
                cbUpdateSwStatusFile.Location = new Point( Math.Max( pRight.Width / 3, cbInstallOnThisPC.Location.X + cbInstallOnThisPC.Width + distance ), cbInstallOnThisPC.Location.Y );
                cbUpdateSwStatusFile.Name = "cbUpdateSwStatusFile";
                cbUpdateSwStatusFile.Size = new Size( 172, 44 );
                cbUpdateSwStatusFile.TabIndex = 69;
                cbUpdateSwStatusFile.Text = LanguageDependentStrings.cbUpdateSwStatusFile;
                cbUpdateSwStatusFile.UseVisualStyleBackColor = true;
                cbUpdateSwStatusFile.ResumeLayout( false );
                cbUpdateSwStatusFile.PerformLayout();

                cbUploadSw.AutoSize = true;
                cbUploadSw.Location = new Point( Math.Max( pRight.Width * 2 / 3, cbUpdateSwStatusFile.Location.X + cbUpdateSwStatusFile.Width + distance ), cbInstallOnThisPC.Location.Y );
                cbUploadSw.Name = "cbUploadSw";
                cbUploadSw.Size = new Size( 172, 44 );
                cbUploadSw.TabIndex = 70;
                cbUploadSw.Text = LanguageDependentStrings.cbUploadSw;
                cbUploadSw.UseVisualStyleBackColor = true;
                cbUploadSw.ResumeLayout( false );
                cbUploadSw.PerformLayout();

                cbIncludeAsPublicSW.AutoSize = true;
                cbIncludeAsPublicSW.Location = new Point( distance, cbInstallOnThisPC.Location.Y + cbInstallOnThisPC.Height + distance );
                cbIncludeAsPublicSW.Name = "cbIncludeAsPublicSW";
                cbIncludeAsPublicSW.Size = new Size( 223, 24 );
                cbIncludeAsPublicSW.TabIndex = 72;
                cbIncludeAsPublicSW.Text = LanguageDependentStrings.cbIncludeAsPublicSW;
                cbIncludeAsPublicSW.UseVisualStyleBackColor = true;
                cbIncludeAsPublicSW.CheckedChanged += new EventHandler( cbIncludeAsPublicSW_CheckedChanged );
                cbIncludeAsPublicSW.ResumeLayout( false );
                cbIncludeAsPublicSW.PerformLayout();

                cbRunAtStartUp.AutoSize = true;
                cbRunAtStartUp.Location = new Point( cbUploadSw.Location.X, cbIncludeAsPublicSW.Location.Y );
                cbRunAtStartUp.Name = "cbRunAtStartUp";
                cbRunAtStartUp.Size = new Size( 131, 24 );
                cbRunAtStartUp.TabIndex = 73;
                cbRunAtStartUp.Text = LanguageDependentStrings.cbRunAtStartUp;
                cbRunAtStartUp.UseVisualStyleBackColor = true;
                cbRunAtStartUp.ResumeLayout( false );
                cbRunAtStartUp.PerformLayout();

                lAssociatedFileExtension.AutoSize = true;
                lAssociatedFileExtension.Location = new Point( distance, cbIncludeAsPublicSW.Location.Y + distance * 3 );
                lAssociatedFileExtension.Name = "lAssociatedFileExtension";
                lAssociatedFileExtension.Size = new Size( 256, 20 );
                lAssociatedFileExtension.TabIndex = 74;
                lAssociatedFileExtension.Text = "Associated File Extension (or empty) :";
                lAssociatedFileExtension.ResumeLayout( false );
                lAssociatedFileExtension.PerformLayout();

                tbAssociatedFileExtension.Location = new Point( lAssociatedFileExtension.Location.X + lAssociatedFileExtension.Width + distance, lAssociatedFileExtension.Location.Y - yDistanceOffset );
                tbAssociatedFileExtension.Name = "tbAssociatedFileExtension";
                tbAssociatedFileExtension.Size = new Size( 289, 27 );
                tbAssociatedFileExtension.TabIndex = 75;
                tbAssociatedFileExtension.ResumeLayout( false );
                tbAssociatedFileExtension.PerformLayout();




                bPublishSW.Location = new Point( distance, tbAssociatedFileExtension.Location.Y + distance * 4 );
                bPublishSW.Name = "bPublishSW";
                bPublishSW.Size = new Size( gbSoftwarePublishing.Width - distance * 2, 35 );
                bPublishSW.TabIndex = 76;
                bPublishSW.Text = LanguageDependentStrings.bPublishSW;
                bPublishSW.UseVisualStyleBackColor = true;
                bPublishSW.Click += new EventHandler( bPublishSW_Click );
                bPublishSW.ResumeLayout( false );
                bPublishSW.PerformLayout();

                lErrorSwPublishing.AutoSize = true;
                lErrorSwPublishing.Font = new Font( "Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point );
                lErrorSwPublishing.ForeColor = Color.Red;
                lErrorSwPublishing.Location = new Point( distance, bPublishSW.Location.Y + distance * 4 );
                lErrorSwPublishing.Name = "lErrorSwPublishing";
                lErrorSwPublishing.Size = new Size( 141, 20 );
                lErrorSwPublishing.TabIndex = 77;
                lErrorSwPublishing.Text = "lErrorSwPublishing";
                lErrorSwPublishing.ResumeLayout( false );
                lErrorSwPublishing.PerformLayout();




                gbSoftwarePublishing.ResumeLayout( false );
                gbSoftwarePublishing.PerformLayout();

                gbEditCreateLicense.Controls.Add( lErrorEditLicensing );
                gbEditCreateLicense.Controls.Add( bEditCreateLicense );
                gbEditCreateLicense.Controls.Add( tbLicenseFilename );
                gbEditCreateLicense.Controls.Add( lLicenseFilename );
                gbEditCreateLicense.Location = new Point( distance, gbSoftwarePublishing.Location.Y + gbSoftwarePublishing.Height + distance );
                gbEditCreateLicense.Name = "gbEditCreateLicense";
                gbEditCreateLicense.Size = new Size( pRight.Width - distance * 2 - widthOfScrollBarsAndGaps, 250 );
                gbEditCreateLicense.TabIndex = 80;
                gbEditCreateLicense.TabStop = false;
                gbEditCreateLicense.Text = "Edit or Create a License";



                lLicenseFilename.AutoSize = true;
                lLicenseFilename.Location = new Point( distance, distance * 3 );
                lLicenseFilename.Name = "lLicenseFilename";
                lLicenseFilename.Size = new Size( 230, 20 );
                lLicenseFilename.TabIndex = 81;
                lLicenseFilename.Text = "License Remote Path, Filename or License Key (empty for license creation):";
                lLicenseFilename.ResumeLayout( false );
                lLicenseFilename.PerformLayout();

                tbLicenseFilename.Location = new Point( distance, lLicenseFilename.Location.Y + distance * 3 );
                tbLicenseFilename.Name = "tbLicenseFilename";
                tbLicenseFilename.Size = new Size( gbEditCreateLicense.Width - distance * 2, 27 );
                tbLicenseFilename.TabIndex = 82;
                tbLicenseFilename.ResumeLayout( false );
                tbLicenseFilename.PerformLayout();

                bEditCreateLicense.Location = new Point( distance, tbLicenseFilename.Location.Y + tbLicenseFilename.Height + distance );
                bEditCreateLicense.Name = "bEditCreateLicense";
                bEditCreateLicense.Size = new Size( gbEditCreateLicense.Width - distance * 2, 35 );
                bEditCreateLicense.TabIndex = 83;
                bEditCreateLicense.Text = LanguageDependentStrings.bEditCreateLicense;
                bEditCreateLicense.UseVisualStyleBackColor = true;
                bEditCreateLicense.Click += new EventHandler( bEditCreateLicense_Click );
                bEditCreateLicense.ResumeLayout( false );
                bEditCreateLicense.PerformLayout();

                lErrorEditLicensing.AutoSize = true;
                lErrorEditLicensing.Font = new Font( "Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point );
                lErrorEditLicensing.ForeColor = Color.Red;
                lErrorEditLicensing.Location = new Point( distance, bEditCreateLicense.Location.Y + bEditCreateLicense.Height + distance );
                lErrorEditLicensing.Name = "lErrorEditLicensing";
                lErrorEditLicensing.Size = new Size( 140, 20 );
                lErrorEditLicensing.TabIndex = 84;
                lErrorEditLicensing.Text = "lErrorEditLicensing";
                lErrorEditLicensing.ResumeLayout( false );
                lErrorEditLicensing.PerformLayout();

                gbEditCreateLicense.ResumeLayout( false );
                gbEditCreateLicense.PerformLayout();

                gbSoftwarePublishing.ResumeLayout( false );
                gbSoftwarePublishing.ResumeLayout( false );

                pRight.ResumeLayout( false );
                pRight.PerformLayout();
                ResumeLayout( false );
                PerformLayout();

                lErrorSwPublishing.Text = "";
                lErrorEditLicensing.Text = "";

                menuStrip.addHelp( DevelopmentHistoryAndDependencies.QUAVIVIA_dependencies );
            }
        }
    }
}
