/*
 * Builds the license request and entry dialog: the constructor creates the controls, applies the
 * language setting and tries to load a window icon.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Win32;

namespace QUAVIVIA
{
  public partial class License
  {
    public partial class LicenseCreationForm: Form
    {
      private System.ComponentModel.IContainer components;
      public Label lIntro;
      public Label lPrefixedProgName;
      public Label lPrefixedMACAddress;
      public Label lLicenseKey;
      public Label lUserFullName, lUserEmail;
      public TextBox tbUserName, tbUserEmail, tbLicenseKey;
      public Button bRequestLicense, bHasLicenseCode, bCancel, bVerifyLicenseKey;
      public Label lDisclaimer, lForQUAVIVIASoftware;

      public LicenseCreationForm()
      {
        // The controls are created here, before initializeLanguage runs on them.
        InitializeComponent();
        initializeLanguage(true);

        try
        {
          // The relative file name resolves against the current working directory. If loading
          // fails, the form hides its icon instead of failing to construct.
          Icon = new Icon("QUAVIVIA License.ico");
        }
        catch(Exception excep)
        {
          excep.ToString();
          this.ShowIcon = false;
        }
      }

      protected override void Dispose(bool disposing)
      {
        // The component container is released only when disposing is true, and then base.Dispose
        // runs.
        if(disposing && components != null)
        {
          components.Dispose();
        }
        base.Dispose(disposing);
      }
    }
  }
}
