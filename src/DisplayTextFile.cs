/*
 * Shows a read-only, scrollable window filled with text from a file or from an array of lines,
 * optionally with the line order reversed. Both constructors follow the same steps: build the
 * controls, size and place the form through FormControl.optimizeSizeLocation, fit the text box to
 * the client width, set the caption, fill the text box, then select the empty label. The resize
 * handler keeps the text box 20 pixels narrower and shorter than the client area.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace QUAVIVIA {
  public class DisplayTextFile : System.Windows.Forms.Form {
    #region Windows code

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    #endregion
    private System.Windows.Forms.TextBox tbFileContents;
    private System.Windows.Forms.Label lDummyLabelForFocus;
    
    public DisplayTextFile(string filename = "", string caption = "", bool reverse = false) {
      InitializeComponent();
      // Runs before the width is set, so the text box matches whatever client width this call
      // leaves.
      FormControl.optimizeSizeLocation(this, true, true, -1, -1);
      
      tbFileContents.Width = ClientSize.Width - 20;
      Text = caption;

      // A null or empty filename leaves the box empty, with only the caption set.
      if ((filename != null) && (filename != "")) {
        if (!reverse) {
          // A missing file leaves the box empty instead of raising an error here.
          if (LongPathWithRetries.File.Exists(filename, LongPathWithRetries.ExceptionTraceNone.Exception)) {
            tbFileContents.Text = LongPathWithRetries.File.ReadAllText(filename, LongPathWithRetries.ExceptionTraceNone.Exception);
          }
        }
        else {
          // Starting empty means a missing file adds no lines. For lines {"a","b","c"}, i=0 takes
          // index 2, giving "c\r\nb\r\na\r\n".
          string[] lines = new string[0];
          if (LongPathWithRetries.File.Exists(filename, LongPathWithRetries.ExceptionTraceNone.Exception)) {
            lines = LongPathWithRetries.File.ReadAllLines(filename, LongPathWithRetries.ExceptionTraceNone.Exception);
          }
          for (int i = 0; i < lines.Length; i++) {
            tbFileContents.Text += lines[lines.Length-1-i] + "\r\n";
          }
        }
      }
      lDummyLabelForFocus.Select();
    }

    /// <summary>
    /// Each line, including the last, gets "\r\n" appended, so the box always ends with a line
    /// break.
    /// </summary>
    public DisplayTextFile(string[] fileLines, string caption = "", bool reverse = false) {
      InitializeComponent();
      FormControl.optimizeSizeLocation(this, true, true, -1, -1);
      
      tbFileContents.Width = ClientSize.Width - 20;
      Text = caption;

      if (fileLines != null) {
        if (!reverse) {
          for (int i = 0; i < fileLines.Length; i++) {
            tbFileContents.Text += fileLines[i] + "\r\n";
          }
        }
        else {
          for (int i = 0; i < fileLines.Length; i++) {
            tbFileContents.Text += fileLines[fileLines.Length-1-i] + "\r\n";
          }
        }
      }
      lDummyLabelForFocus.Select();
    }

    /// <summary>
    /// Unlike the constructors, which set only the width, this also sets the height.
    /// </summary>
    private void DisplayTextFile_Resize(object sender, System.EventArgs e) { // allows resizing of the form by the user and his seeing the change
      tbFileContents.Width = ClientSize.Width - 20;
      tbFileContents.Height = ClientSize.Height - 20;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      tbFileContents = new System.Windows.Forms.TextBox();
      lDummyLabelForFocus = new System.Windows.Forms.Label();
      SuspendLayout();
            
      tbFileContents.Location = new System.Drawing.Point(12, 12);
      tbFileContents.Multiline = true;
      tbFileContents.Name = "tbFileContents";
      tbFileContents.ReadOnly = true;
      tbFileContents.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      tbFileContents.Size = new System.Drawing.Size(776, 426);
      tbFileContents.TabIndex = 0;
            
      lDummyLabelForFocus.AutoSize = true;
      lDummyLabelForFocus.Location = new System.Drawing.Point(12, 445);
      lDummyLabelForFocus.Name = "lDummyLabelForFocus";
      lDummyLabelForFocus.Size = new System.Drawing.Size(0, 20);
      lDummyLabelForFocus.TabIndex = 1;
            
      AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(800, 474);
      Controls.Add(lDummyLabelForFocus);
      Controls.Add(tbFileContents);
      Name = "DisplayTextFileDummy";
      ShowIcon = false;
      Text = "DisplayTextFileDummy";
      Resize += new System.EventHandler(DisplayTextFile_Resize);
      ResumeLayout(false);
      PerformLayout();
    }

    public static class DevelopmentHistoryAndDependencies {
      public static string name = "QUAVIVIA DisplayTextFile";
      public static string[] historyLines = new string[]{
        "Version: 0 -- 2022-06-13",
        "  original version",
        ""
      };
      /// <summary>
      /// Static fields initialise in the order written, so historyLines must stay above this array,
      /// which reads its first entry.
      /// </summary>
      public static string[] QUAVIVIA_dependencies = new string[]{
        "THIS",
        "   " + name + "  --  " + historyLines[0],
        ""
      };
    }

    #endregion
  }
}
