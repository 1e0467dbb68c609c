/*
 * Adds a PlaceholderText property to any TextBox through an extension block. The property is
 * backed by a grey Label placed inside the box, and a ConditionalWeakTable ties one label to each
 * box. The first set builds and wires that label; later sets only change its text.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace QUAVIVIA
{
    /// <summary>
    /// TextBox.PlaceholderText (as in .NET 6 Windows Forms) for .NET Framework: the hint text is shown, greyed, while the box is empty.
    /// </summary>
    public static class TextBoxPlaceholderText
    {
        static readonly ConditionalWeakTable<TextBox, Label> hints = new ConditionalWeakTable<TextBox, Label>();

        extension(TextBox textBox)
        {
            public string PlaceholderText
            {
                // Reading the property before any set returns an empty string and creates no
                // label.
                get => hints.TryGetValue(textBox, out Label? hint) ? hint.Text : "";
                set
                {
                    if (!hints.TryGetValue(textBox, out Label? hint))
                    {
                        hint = new Label { AutoSize = true, Location = new Point(1, 1), ForeColor = SystemColors.GrayText, BackColor = Color.Transparent, Cursor = Cursors.IBeam };
                        hint.Click += (sender, e) => textBox.Focus();
                        // This handler is attached only on the first set, so repeated sets never
                        // stack handlers.
                        textBox.TextChanged += (sender, e) => hint.Visible = textBox.Text == "";
                        textBox.Controls.Add(hint);
                        hints.Add(textBox, hint);
                    }
                    hint.Text = value;
                    hint.Visible = textBox.Text == "";
                }
            }
        }
    }
}
