/*
 * Drives the program's dialogs and form helpers from xUnit tests: message boxes, date, number and
 * text forms, the file-name form, a text file viewer, a turned button, screen fitting, filter
 * strings, text wrapping and the overwrite question. Each call that shows a modal dialog runs
 * inside a Ui scope. The lambdas given to that scope read or set the dialog's named controls and
 * then close it. The assertions can therefore check both what the dialog showed and what the call
 * returned.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace QUAVIVIA.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so this reset runs before each one.
        /// </summary>
        public DialogTests() => Servers.FreshSite();

        [Fact]
        public void MessageBoxReturnsTheClickedButtonAndSelectsTheDefaultOne()
        {
            string? defaultButton = null;
            DialogResult result;
            // The handler notes which control has focus when the box appears and then answers No.
            // With 2 as the last argument of Show, the focused control is expected to be button2.
            using (Ui ui = new Ui(box => { defaultButton = box.ActiveControl?.Name; Ui.Click("No")(box); }))
            {
                result = new MessageBox().Show("Overwrite?", "Caption", MessageBoxButtons.YesNo, 2);
                Assert.Equal("Overwrite?", ui.texts.Single());
            }
            Assert.Equal(DialogResult.No, result);
            Assert.Equal("button2", defaultButton);

            // The two handlers are expected to meet the two boxes in turn. The first answer on a
            // Retry/Cancel box comes back as Retry, and closing the second box without pressing a
            // button gives None.
            using (new Ui(Ui.Ok, box => box.Close()))
            {
                Assert.Equal(DialogResult.Retry, new MessageBox().Show("Again?", "Caption", MessageBoxButtons.RetryCancel));
                Assert.Equal(DialogResult.None, new MessageBox().Show("Closed?", "Caption", MessageBoxButtons.YesNo));   // no button chosen
            }
        }

        [Fact]
        public void MessageBoxTimedShowTillClosedMonoSpacedAndColoured()
        {
            // Show with a millisecond count is expected to block for at least that long and to
            // leave the box hidden afterwards; the 5000 only bounds a slow run.
            DateTime start = DateTime.Now;
            using (MessageBox timed = new MessageBox())
            {
                timed.Show("timed", 300);
                Assert.InRange((DateTime.Now - start).TotalMilliseconds, 300, 5000);
                Assert.False(timed.Visible);
            }

            // The overload taking true returns while the box is still visible, so updateMessage
            // can change its text and Close then hides it.
            MessageBox open = new MessageBox();
            open.Show("working...", true);
            Assert.True(open.Visible);
            open.updateMessage("almost done");
            Assert.Equal("almost done", Ui.Find<Label>(open, "lMessageText").Text);
            open.Close();
            Assert.False(open.Visible);

            using Ui ui = new Ui(box =>
            {
                // With the mono-spaced flag set, only the mono-spaced label shows, and it sits on
                // a panel in the colour passed to Show.
                Assert.True(Ui.Find<Label>(box, "lMessageTextMonoSpaced").Visible && !Ui.Find<Label>(box, "lMessageText").Visible);
                Assert.Equal(Color.Yellow, Ui.Find<Panel>(box, "pMessageText").BackColor);
                Assert.InRange(Ui.Find<Label>(box, "lMessageTextMonoSpaced").Font.Height, 1, 25);   // a 10.8 point font
                Ui.Ok(box);
            }, Ui.Ok);
            new MessageBox().Show(true, "a  b", "mono", Color.Yellow);
            // addMessage returns the text it was given.
            Assert.Equal("added", new MessageBox().addMessage("added"));
            Assert.Equal("added", ui.texts.Last());
        }

        [Fact]
        public void DateTimeFormKeepsLocalAndUtcInStep()
        {
            // Setting the local picker is expected to move the UTC picker to the same instant at
            // once, before confirming. Before that, the UTC picker starts within a minute of now.
            DateTime local = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Local);
            using (new Ui(form =>
            {
                Assert.InRange(Ui.Find<DateTimePicker>(form, "dtpUTC").Value, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
                Ui.Find<DateTimePicker>(form, "dtpLocal").Value = local;
                Assert.Equal(local.ToUniversalTime(), Ui.Find<DateTimePicker>(form, "dtpUTC").Value);
                Ui.Click("bConfirm")(form);
            }))
                Assert.Equal(local.ToUniversalTime(), GetInfoViaForm.DateTimeUTC());

            // Here the UTC picker is set instead, and the call returns the local time of that
            // instant. A late UTC hour can fall on the next local day, so the whole DateTime is
            // compared.
            DateTime utc = new DateTime(2024, 1, 2, 23, 0, 0, DateTimeKind.Utc);
            using (new Ui(form => { Ui.Find<DateTimePicker>(form, "dtpUTC").Value = utc; Ui.Click("bConfirm")(form); }))
                Assert.Equal(utc.ToLocalTime(), GetInfoViaForm.DateTimeULocal(new DateTime(2020, 1, 1), true));
        }

        [Fact]
        public void NumberAndTextFormsReturnWhatIsEntered()
        {
            using (new Ui(form =>
            {
                NumericUpDown number = Ui.Find<NumericUpDown>(form, "nudGetNumber");
                // The form is expected to take minimum 0, maximum 100 and 1 decimal place from the
                // call below.
                Assert.Equal((0m, 100m, 1, 50m), (number.Minimum, number.Maximum, number.DecimalPlaces, number.Value));   // 500 is out of range
                number.Value = 12.5m;
                Ui.Click("bContinue")(form);
            }))
                Assert.Equal(12.5m, GetInfoViaForm.Number("Number", "How many?", 500, 0, 100, 1));
            // Cancel makes Number throw OperationCanceledException instead of returning a value.
            using (new Ui(Ui.Click("bCancel")))
                Assert.Throws<OperationCanceledException>(() => GetInfoViaForm.Number("Number", "How many?", 5));

            using (new Ui(form =>
            {
                TextBox text = Ui.Find<TextBox>(form, "tbText");
                // password: true is expected to give a single-line box that hides its characters
                // and starts with the initial text.
                Assert.True(text.UseSystemPasswordChar && !text.Multiline);
                Assert.Equal("initial", text.Text);
                text.Text = "secret";
                Ui.Click("bContinue")(form);
            }))
                Assert.Equal("secret", GetText.getText("Password", "Enter it", "initial", true, password: true));

            // Text uses a multiline box, so a CRLF inside the value survives the round trip.
            using (new Ui(form => { Assert.True(Ui.Find<TextBox>(form, "tbText").Multiline); Ui.Find<TextBox>(form, "tbText").Text = "line 1\r\nline 2"; Ui.Click("bContinue")(form); }))
                Assert.Equal("line 1\r\nline 2", GetInfoViaForm.Text("Text", "Lines"));
        }

        [Fact]
        public void FileDirectoryNameFormAcceptsAFileAndRefusesDirectoriesAndIllegalNames()
        {
            // Clicking bSubmit from Shown lets ShowDialog run the form's own checks and return the
            // result the form sets for the entered name.
            DialogResult Submit(GetFileDirectoryNameForm form, string name, Ui ui)
            {
                Ui.Find<TextBox>(form, "tbFileDirectoryName").Text = name;
                form.Shown += (s, e) => Ui.Find<Button>(form, "bSubmit").PerformClick();
                return form.ShowDialog();
            }
            using (Ui ui = new Ui(Ui.Ok, Ui.Ok))
            {
                // A plain file name is accepted with OK. A name ending in the directory separator
                // and one containing '|' both come back as Retry.
                Assert.Equal(DialogResult.OK, Submit(new GetFileDirectoryNameForm("File", "", true, false), "report.txt", ui));
                Assert.Equal(DialogResult.Retry, Submit(new GetFileDirectoryNameForm("File", "", true, false), "reports" + Path.DirectorySeparatorChar, ui));
                Assert.Equal(DialogResult.Retry, Submit(new GetFileDirectoryNameForm("File", "", true, true), "re|port.txt", ui));
                // Only the two refused names are expected to raise messages, with the directory
                // one first; the accepted file raises none.
                Assert.Equal(new[] { Ui.Flat(GetFileDirectoryNameForm.LanguageDependentStrings.directoriesNotAllowed),
                                     Ui.Flat(GetFileDirectoryNameForm.LanguageDependentStrings.containsIllegalCharacters) }, ui.texts);
            }
        }

        [Fact]
        public void DisplayTextFileShowsLinesInOrderOrReversed()
        {
            // The file is written to the working directory, and both viewers read the same three
            // lines from it.
            File.WriteAllLines("shown.txt", new[] { "one", "two", "three" });
            using DisplayTextFile inOrder = new DisplayTextFile("shown.txt", "caption");
            using DisplayTextFile reversed = new DisplayTextFile("shown.txt", "caption", true);

            // The reversed flag shows the last line first, and the caption becomes the form's
            // title.
            Assert.Equal("one two three", Ui.Flat(Ui.Find<TextBox>(inOrder, "tbFileContents").Text));
            Assert.Equal("three two one", Ui.Flat(Ui.Find<TextBox>(reversed, "tbFileContents").Text));
            Assert.Equal("caption", inOrder.Text);
        }

        [Fact]
        public void VerticalButtonCopiesAButtonDrawsItsTextTurnedAndStillClicks()
        {
            // The copy is expected to keep the original's location, size and DialogResult; true
            // selects the clockwise turn.
            Button original = new Button { Text = "VERTICAL", Size = new Size(40, 160), Location = new Point(5, 6), DialogResult = DialogResult.Yes };
            Bitmap Draw(VerticalButton b) { Bitmap bmp = new Bitmap(b.Width, b.Height); b.DrawToBitmap(bmp, new Rectangle(0, 0, b.Width, b.Height)); return bmp; }
            using VerticalButton clockwise = new VerticalButton(original, true), counter = new VerticalButton(original);
            int clicks = 0;
            clockwise.Click += (s, e) => clicks++;

            Assert.Equal((original.Location, original.Size, DialogResult.Yes), (clockwise.Location, clockwise.Size, clockwise.DialogResult));
            Bitmap cw = Draw(clockwise), ccw = Draw(counter);
            // Counts pixels darker than 0.3 brightness in columns x0 to x1-1 over the full height,
            // as a rough sign that text was drawn.
            int dark(Bitmap b, int x0, int x1) => Enumerable.Range(x0, x1 - x0).Sum(x => Enumerable.Range(0, b.Height).Count(y => b.GetPixel(x, y).GetBrightness() < 0.3));
            Assert.True(dark(cw, 0, cw.Width) > 20);
            // The middle columns of the two buttons are expected to differ, since the text is
            // turned in opposite directions.
            Assert.NotEqual(Enumerable.Range(0, cw.Height).Select(y => cw.GetPixel(cw.Width / 2, y).ToArgb()), Enumerable.Range(0, ccw.Height).Select(y => ccw.GetPixel(ccw.Width / 2, y).ToArgb()));
            // Despite its custom look, the button still raises Click exactly once on PerformClick.
            clockwise.PerformClick();
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void FormControlFitsAFormIntoTheScreenAndTextsAreReformatted()
        {
            using Form big = new Form { Width = 5000, Height = 4000 };
            // A 5000 by 4000 form is expected to shrink into the primary working area at a
            // non-negative position. lockFormSize also pins MaximumSize to the new size.
            FormControl.optimizeSizeLocation(big, lockFormSize: true);
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            Assert.True(big.Width <= screen.Width && big.Height <= screen.Height && big.Left >= 0 && big.Top >= 0);
            Assert.Equal(big.Size, big.MaximumSize);

            // The known extension txt gains a Text description, while qvl gets only its pattern.
            // All Files ends the filter in both cases, and null yields All Files alone.
            Assert.Equal("Text (*.txt)|*.txt|(*.qvl)|*.qvl|All Files (*.*)|*.*", FileExtensionExpansionForDialogs.expand(new[] { "txt", "qvl" }));
            Assert.Equal("All Files (*.*)|*.*", FileExtensionExpansionForDialogs.expand(null));

            Font font = new Font(FontFamily.GenericSansSerif, 10);
            // Wrapping at 120 pixels must return one CRLF-separated line per counted line, each no
            // wider than 120 once trailing spaces are trimmed. The long first sentence needs
            // several lines.
            string text = ReformatTextWidth.reformatTextWidth("a rather long sentence that cannot stand on one narrow line\r\nshort", 120, font, out int lines);
            string[] split = text.Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Equal(split.Length, lines);
            Assert.True(lines > 3);
            Assert.All(split, l => Assert.True(TextRenderer.MeasureText(l.TrimEnd(), font).Width <= 120));
            // Eight leading spaces followed by thirteen words also wrap to more than three lines.
            string indented = ReformatTextWidth.reformatTextWidth("        " + string.Join(" ", Enumerable.Repeat("word", 12)) + " end", 120, font, out lines);
            Assert.True(lines > 3);
            Assert.Equal(string.Join(" ", Enumerable.Repeat("word", 12)) + " end", Ui.Flat(indented));   // nothing lost after the wrapped, indented lines
        }

        [Fact]
        public void TheOverwriteQuestionDecidesWhetherAFileIsOverwritten()
        {
            File.WriteAllText("source.txt", "new");
            File.WriteAllText("target.txt", "old");
            File.SetLastWriteTime("target.txt", DateTime.Now.AddDays(-1));   // a copy with the same time is taken for the same file
            // Choice 02 in the overwrite question maps to FilesAndDirectoriesAsk. Cancel sets the
            // form's DialogResult to Cancel and yields NotSet.
            using (Ui ui = new Ui(Ui.Click("overwriteChoice_02")))
                Assert.Equal(LongPathWithRetries.overwriteKind.FilesAndDirectoriesAsk, LongPathWithRetries.askUserForOverwriteKind("target.txt"));
            using (new Ui(form => { Ui.Click("bCancel")(form); Assert.Equal(DialogResult.Cancel, form.DialogResult); }))
                Assert.Equal(LongPathWithRetries.overwriteKind.NotSet, LongPathWithRetries.askUserForOverwriteKind("target.txt"));

            // With FilesAndDirectoriesAsk, Copy asks about the file: No keeps the old text and Yes
            // replaces it.
            using (new Ui(Ui.Click("No")))
                LongPathWithRetries.File.Copy("source.txt", "target.txt", LongPathWithRetries.overwriteKind.FilesAndDirectoriesAsk);
            Assert.Equal("old", File.ReadAllText("target.txt"));
            using (new Ui(Ui.Click("Yes")))
                LongPathWithRetries.File.Copy("source.txt", "target.txt", LongPathWithRetries.overwriteKind.FilesAndDirectoriesAsk);
            Assert.Equal("new", File.ReadAllText("target.txt"));
        }
    }
}
