/*
 * Button that draws its caption rotated by 90 degrees, reading top to bottom when clockwise and
 * bottom to top otherwise. The caption lives in VerticalText, which the constructor fills from an
 * optional template button and OnTextChanged refreshes from Text. OnPaint lets the base draw the
 * normal button, then paints over it in a rotated coordinate system.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVIVIA
{
  /// <summary>
  /// https://social.msdn.microsoft.com/Forums/en-US/79e03a5d-624c-4c18-a350-b07ea7d4a8f1/vertical-text-on-button-control?forum=Vsexpressvb
  /// </summary>
  public class VerticalButton : Button
  {
    public static class DevelopmentHistoryAndDependencies
    {
      public static string name = "QUAVIVIA VerticalButton";
      public static string[] historyLines = {
        "Version 1.0 -- 2022-08-24",
        "  * initial version",
        "  * based on: https://social.msdn.microsoft.com/Forums/en-US/79e03a5d-624c-4c18-a350-b07ea7d4a8f1/vertical-text-on-button-control?forum=Vsexpressvb",
        ""
      };
    } 


    /// <summary>
    /// Centres the caption both ways inside the rotated rectangle.
    /// </summary>
    private StringFormat Fmt = new StringFormat();
    private string VerticalText;
    private bool Clockwise;

    /// <summary>
    /// The template's Text goes to VerticalText only, so Text itself stays unset until changed.
    /// </summary>
    public VerticalButton(Button? copyFrom = null, bool clockwise = false)
    {
      Clockwise = clockwise;
      Fmt.Alignment = StringAlignment.Center;
      Fmt.LineAlignment = StringAlignment.Center;
      Visible = true;
      Enabled = true;

      if (copyFrom != null)
      {
        Location = copyFrom.Location;
        Size = copyFrom.Size;
        VerticalText = copyFrom.Text;
        Font = copyFrom.Font;
        DialogResult = copyFrom.DialogResult;
        ForeColor = copyFrom.ForeColor;
        BackColor = copyFrom.BackColor;
        Visible = copyFrom.Visible;
        Enabled = copyFrom.Enabled;
      }
    }

    protected override void OnPaint(PaintEventArgs pevent)
    {
      base.OnPaint(pevent);
      if (Clockwise)
      {
        // Moves the origin to the top right corner before turning, so the rotated area lies over
        // the control.
        pevent.Graphics.TranslateTransform(Width, 0);
        pevent.Graphics.RotateTransform(90);
      }
      else
      {
        // Moves the origin to the bottom left corner so that turning by 270 degrees keeps the
        // drawing on the control.
        pevent.Graphics.TranslateTransform(0, Height);
        pevent.Graphics.RotateTransform(270);
      }
      // Width and height are swapped because after rotation the x axis runs along the control's
      // height; this fill hides the caption drawn by the base.
      using (SolidBrush backgroundBrush = new SolidBrush(SystemColors.ButtonHighlight))
        pevent.Graphics.FillRectangle(backgroundBrush, new Rectangle(0, 0, Height, Width));
      if (Enabled)
        pevent.Graphics.DrawString(VerticalText, Font, Brushes.Black, new Rectangle(0, 0, Height, Width), Fmt);
      else
        pevent.Graphics.DrawString(VerticalText, Font, Brushes.Gray, new Rectangle(0, 0, Height, Width), Fmt);
    }

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      // Keeps the drawn caption in step with later Text assignments.
      VerticalText = this.Text;
    }
  }
}
