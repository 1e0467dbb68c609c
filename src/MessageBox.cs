/*
 * Implements a replacement for the system message box as a topmost form with a scrollable message
 * label and up to three buttons. Every public Show overload ends in one string-returning Show.
 * That method stores the caption, button map and label strings in fields, calls positioning to
 * size the form around the text, and then shows the form in one of three ways: modally, for a
 * fixed number of milliseconds, or non-modally until Close is called. The button map mbb holds
 * indexes into the array of label strings, and the clicked button's string becomes the result. The
 * DialogResult overloads turn MessageBoxButtons into index sets over the static system arrays,
 * then map the returned string back to its index. The canClose flag, set on each call, decides
 * whether FormClosing lets the window close or only minimizes it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;                       // for Color
using System.Diagnostics;                   // StackTrace

namespace QUAVIVIA {
    public partial class MessageBox : Form {
        /// <summary>
        /// Caption and text are kept in fields because positioning reads them, not the Show
        /// parameters; messageText may hold the sizing text rather than the real message.
        /// </summary>
        private string caption;
        private string messageText;
        /// <summary>
        /// Label strings for the buttons, indexed through mbb; the button handlers and the default
        /// result also read from this array.
        /// </summary>
        private string[] possibleDialogResults;
        /// <summary>
        /// Button map: entry i is the index in possibleDialogResults shown on button i+1. Its
        /// length (1 to 3) decides how many buttons positioning shows, so it must be set before
        /// positioning runs.
        /// </summary>
        private int[] mbb;
        /// <summary>
        /// Result of the modal path. It is preset to the default entry before ShowDialog and
        /// overwritten by whichever button handler closes the form.
        /// </summary>
        private string dialogResult;
        /// <summary>
        /// Starts at 0, so it selects the first result string. That is "None" in the system arrays,
        /// or the first caller-supplied label otherwise.
        /// </summary>
        private int defaultNoneResult;
        /// <summary>
        /// Index 1 is "OK" in every system array; the timed display returns this entry after it
        /// closes itself.
        /// </summary>
        private int defaultOKResult = 1;

        /// <summary>
        /// Indexed by the integer value of MessageBoxButtons, so the row order must follow that
        /// enum: OK, OKCancel, AbortRetryIgnore, YesNoCancel, YesNo, RetryCancel. Each row lists
        /// system result indexes for buttons 1 to 3.
        /// </summary>
        private int[][] systemMessageBoxButtons = new int[][] { systemMessageBoxButtonOK,
                                                                systemMessageBoxButtonOKCancel,
                                                                systemMessageBoxButtonAbortRetryIgnore,
                                                                systemMessageBoxButtonYesNoCancel,
                                                                systemMessageBoxButtonYesNo,
                                                                systemMessageBoxButtonRetryCancel};
        /// <summary>
        /// When false, a close request, including the X button, is cancelled and the form is
        /// minimized instead; Show sets it on every call and the public Close resets it.
        /// </summary>
        private bool canClose = true;

        /// <summary>
        /// The system result labels are chosen by the current language at construction. Because
        /// systemDialogResults is static, the most recently constructed box sets the labels for all
        /// instances.
        /// </summary>
        public MessageBox() {
            InitializeComponent();

            TopMost = true;
            // A language code other than these three leaves systemDialogResults at whatever it
            // held before.
            switch (Language.language)
                {
                case Language.Code.en:
                    systemDialogResults = systemDialogResultsEN;
                    break;
                case Language.Code.nl:
                    systemDialogResults = systemDialogResultsNL;
                    break;
                case Language.Code.ja:
                    systemDialogResults = systemDialogResultsJA;
                    break;
                }
        }

        /// <summary>
        /// Sets caption, label text and button labels, then derives the panel, label and form sizes
        /// from the measured text and the primary screen's working area. horPos and vertPos place
        /// the form only when both differ from -1. A positive useTimedDisplay hides and disables
        /// all buttons.
        /// </summary>
        private void positioning(bool monoSpaced, int horPos = -1, int vertPos = -1, int useTimedDisplay = -1) {
            // Pixel margins: the label sits textPanelAddOn inside the panel,
            // pMessageTextAddOnWidth covers the right margin and scrollbar room, and the
            // MaxSubtract values keep the panel inside the screen.
            const int textPanelAddOn = 10;
            const int pMessageTextAddOnWidth = 25;
            const int pMessageTextMaxWidthSubtract = 40;
            const int pMessageTextMaxHeightSubtractMonoSpaced = 200;
            const int pMessageTextMaxHeightSubtract = 110;
            const int extraToAddToGetMessagePanelHeight = 20;
            const int pMessageTextWidthTotalAddition = 30;

            // Both labels receive the text even though only one is visible, so switching label
            // type later still shows the same text.
            Text = caption;
            lMessageText.Text = messageText;
            lMessageTextMonoSpaced.Text = messageText;
            // Timed boxes show no buttons; the later heightButtonSpace check then leaves no room
            // for them.
            if (useTimedDisplay > 0)
                {
                button1.Visible = false;
                button1.Enabled = false;
                button2.Visible = false;
                button2.Enabled = false;
                button3.Visible = false;
                button3.Enabled = false;
                }
            else
                {
                // Buttons are filled left to right from mbb. A length outside 1 to 3 matches no
                // case and leaves the buttons as they were.
                switch (mbb.Length)
                    {
                    case 1:
                        button1.Text = possibleDialogResults[mbb[0]];
                        button1.Visible = true;
                        button1.Enabled = true;
                        button2.Visible = false;
                        button2.Enabled = false;
                        button3.Visible = false;
                        button3.Enabled = false;
                        break;
                    case 2:
                        button1.Text = possibleDialogResults[mbb[0]];
                        button2.Text = possibleDialogResults[mbb[1]];
                        button1.Visible = true;
                        button1.Enabled = true;
                        button2.Visible = true;
                        button2.Enabled = true;
                        button3.Visible = false;
                        button3.Enabled = false;
                        break;
                    case 3:
                        button1.Text = possibleDialogResults[mbb[0]];
                        button2.Text = possibleDialogResults[mbb[1]];
                        button3.Text = possibleDialogResults[mbb[2]];
                        button1.Visible = true;
                        button1.Enabled = true;
                        button2.Visible = true;
                        button2.Enabled = true;
                        button3.Visible = true;
                        button3.Enabled = true;
                        break;
                    }

                }

            // With AutoSize on, the form can still grow past the Size set below to fit its
            // controls.
            AutoSize = true;
            // Text here is the caption just set, so a long caption widens the panel. For example,
            // a 150-pixel caption gives max(200, 250) = 250.
            int textWidthPixel = TextRenderer.MeasureText(Text, this.Font).Width;
            pMessageText.Width = Math.Max(200, textWidthPixel + 100);
            // Both branches are the same apart from the label and its font; the monospaced one
            // allows a panel 200 pixels shorter than the screen instead of 110.
            if (monoSpaced)
                {
                // determine row with maximum length in characters
                string[] textSeparator = new string[] { "\r\n" };
                // Widths are measured per line, because a single measurement of the whole
                // multiline text would not give the widest line on its own.
                string[] rows = lMessageTextMonoSpaced.Text.Split(textSeparator, StringSplitOptions.None);
                int maxTextWidthPixel = TextRenderer.MeasureText(rows[0], lMessageTextMonoSpaced.Font).Width;
                for (int i = 1; i < rows.Length; i++)
                    {
                    maxTextWidthPixel = Math.Max(maxTextWidthPixel, TextRenderer.MeasureText(rows[i], lMessageTextMonoSpaced.Font).Width);
                    }

                // Only the primary screen bounds the size, even when the form is placed on another
                // monitor.
                Rectangle rectangle = Screen.PrimaryScreen.WorkingArea;
                // Worked example: with a panel of 250 and a widest line of 400, max(250, 410) + 25
                // = 435, capped at working-area width minus 40.
                pMessageText.Width = Math.Min(Math.Max(pMessageText.Width, maxTextWidthPixel + textPanelAddOn) + pMessageTextAddOnWidth, rectangle.Width - pMessageTextMaxWidthSubtract);

                lMessageTextMonoSpaced.Width = pMessageText.Width - pMessageTextAddOnWidth;
                // The text is re-laid out for the label width by
                // ReformatTextWidth.reformatTextWidth, which also reports the line count used for
                // the height.
                lMessageTextMonoSpaced.Text = ReformatTextWidth.reformatTextWidth(lMessageTextMonoSpaced.Text, lMessageTextMonoSpaced.Width, lMessageTextMonoSpaced.Font, out int noOfLines);
                lMessageTextMonoSpaced.Height = lMessageTextMonoSpaced.Font.Height * noOfLines;
                // Example: font height 20 and 5 lines give a label of 100, so the panel is
                // min(110, screen height minus 200). Taller text scrolls, since the panel has
                // AutoScroll.
                pMessageText.Height = Math.Min(lMessageTextMonoSpaced.Height + textPanelAddOn, rectangle.Height - pMessageTextMaxHeightSubtractMonoSpaced);
                }
            else
                {
                // determine row with maximum length in characters
                string[] textSeparator = new string[] { "\r\n" };
                // Same measuring as the monospaced branch, using the proportional label.
                string[] rows = lMessageText.Text.Split(textSeparator, StringSplitOptions.None);
                int maxTextWidthPixel = TextRenderer.MeasureText(rows[0], lMessageText.Font).Width;
                for (int i = 1; i < rows.Length; i++)
                    {
                    maxTextWidthPixel = Math.Max(maxTextWidthPixel, TextRenderer.MeasureText(rows[i], lMessageText.Font).Width);
                    }

                Rectangle rectangle = Screen.PrimaryScreen.WorkingArea;
                pMessageText.Width = Math.Min(Math.Max(pMessageText.Width, maxTextWidthPixel + textPanelAddOn) + pMessageTextAddOnWidth, rectangle.Width - pMessageTextMaxWidthSubtract);

                lMessageText.Width = pMessageText.Width - pMessageTextAddOnWidth;
                lMessageText.Text = ReformatTextWidth.reformatTextWidth(lMessageText.Text, lMessageText.Width, lMessageText.Font, out int noOfLines);
                lMessageText.Height = lMessageText.Font.Height * noOfLines;
                // Proportional text allows a taller panel than monospaced: screen height minus
                // 110.
                pMessageText.Height = Math.Min(lMessageText.Height + textPanelAddOn, rectangle.Height - pMessageTextMaxHeightSubtract);
                }

            // Buttons keep their designer X positions and move to 20 pixels below the panel, e.g.
            // y = 130 for a 110-pixel panel.
            button1.Location = new Point(button1.Location.X, pMessageText.Height + extraToAddToGetMessagePanelHeight);
            button2.Location = new Point(button2.Location.X, pMessageText.Height + extraToAddToGetMessagePanelHeight);
            button3.Location = new Point(button3.Location.X, pMessageText.Height + extraToAddToGetMessagePanelHeight);

            // Only 5 pixels are added below a buttonless panel, so timed and software-closed boxes
            // stay compact.
            int heightButtonSpace = 5;  // in case of a message WITHOUT buttons !!!
            if (button1.Visible || button2.Visible || button3.Visible)
                {
                heightButtonSpace = 150;
                }

            // Example: a 435 by 110 panel with buttons gives a form of 465 by 260.
            Size = new Size(pMessageText.Width + pMessageTextWidthTotalAddition, pMessageText.Height + heightButtonSpace);

            // using parameters, if provided, for Start Position
            // always do this after the "W.H" is determined otherwise wrong
            if (horPos != -1 && vertPos != -1)
                {
                // Manual start position is needed, or the form ignores Location and uses its
                // default placement.
                StartPosition = FormStartPosition.Manual;
                Location = new Point(horPos, vertPos);
                }
        }

        /// <summary>
        /// Each handler returns the label mapped to its button through mbb, so the result is a
        /// string from the array passed to Show, not a DialogResult.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            dialogResult = possibleDialogResults[mbb[0]];
            base.Close();
        }

        private void button2_Click(object sender, EventArgs e) {
            dialogResult = possibleDialogResults[mbb[1]];
            base.Close();
        }

        private void button3_Click(object sender, EventArgs e) {
            dialogResult = possibleDialogResults[mbb[2]];
            base.Close();
        }

        /// <summary>
        /// Cancelling and minimizing keeps timed and software-closed boxes alive when the user
        /// clicks X; only a close with canClose true gets through.
        /// </summary>
        private void MessageBox_FormClosing(object sender, FormClosingEventArgs e) {
            if (!canClose)
                {
                e.Cancel = true;
                WindowState = FormWindowState.Minimized;
                }
        }

        /// <summary>
        /// Core Show; all other overloads end here. The order matters: label choice, text and
        /// fields are set first, then positioning reads them, then a default button is selected.
        /// The form is then shown in one of three ways: timed (blocking for useTimedDisplay
        /// milliseconds), non-modal until Close (returns at once), or modal (returns the clicked
        /// label).
        /// </summary>
        public string Show(bool monoSpaced,
				   string messageTextParam,
				   string captionParam,
				   string[] possibleDialogResultsParam,
				   int[] mbbParam,
				   int defaultButton,
				   System.Drawing.Color backColor,
				   int horPos,
				   int vertPos,
				   int useTimedDisplay,
				   bool showTillClosedBySW,
				   string  dummyStringForInitialSize
                   ) 
              {
            // either Label or monoSpaced Label is used as ouput, decided by parameter monoSpaced
            if (monoSpaced)
			    {
                lMessageText.Visible = false;
                lMessageTextMonoSpaced.Visible = true;
                }
            else
                {
                lMessageText.Visible = true;
                lMessageTextMonoSpaced.Visible = false;
                }

            // the parameter 'dummyStringForInitialSize' determines, if given, the real text length that
            // determines the size of the messageBox. In the FormControl method the size is then determine using the
            // 'messageText', which should then be set to something with a higher lenght than the string passed in 'messageTextParam'.
            // ie, this param should contain the longest string for initial sizing purpose
            if (dummyStringForInitialSize == "")
                messageText = messageTextParam;
            else
                messageText = dummyStringForInitialSize;

            // The X button stays enabled in every mode; for non-closable modes FormClosing turns
            // it into minimize.
            ControlBox = true;  // enable the close-X button

            // not closable because of timed display, or until closed programmatically by software
            canClose = useTimedDisplay <= 0 && !showTillClosedBySW;

            caption = captionParam;
            mbb = mbbParam;
            possibleDialogResults = possibleDialogResultsParam;
            pMessageText.BackColor = backColor;
            lMessageText.BackColor = backColor;
            lMessageTextMonoSpaced.BackColor = backColor;
            // Must follow the assignments above: positioning reads caption, mbb and
            // possibleDialogResults from the fields.
            positioning(monoSpaced, horPos, vertPos, useTimedDisplay);
            if (useTimedDisplay <= 0 && !showTillClosedBySW)
			    {
                // defaultButton counts from 1; 0 or values above 3 select no button.
                switch (defaultButton)
                    {
                    case 1:
                        button1.Select();
                        break;
                    case 2:
                        button2.Select();
                        break;
                    case 3:
                        button3.Select();
                        break;
                    }
                }
            else
                {
                // if using timed display, don't show the buttons
                button1.Visible = false;
                // Hides them again after positioning, which only hides them itself for timed
                // display.
                button2.Visible = false;
                button3.Visible = false;
                }
            // Restores a box that an earlier cancelled close may have minimized, since the same
            // instance can be reused.
            WindowState = FormWindowState.Normal;
            Refresh();
            // Timed path: the text is first drawn blue, then black after the first Show, so it
            // changes colour once while displayed.
            if (useTimedDisplay > 0)
			    {
                lMessageText.ForeColor = Color.Blue;
                lMessageTextMonoSpaced.ForeColor = Color.Blue;
                Refresh();
                FormControl.optimizeSizeLocation(this, true, false, -1, -1);  // show the very first time
                Show();
                System.Threading.Thread.Sleep(1);  // the very first Show takes a lot of time, don't count that time with the short delay displaying the message
                lMessageText.ForeColor = Color.Black;
                lMessageTextMonoSpaced.ForeColor = Color.Black;
                Refresh();
                Show();                            // Sleeping can be short, because now the very first show is completed
                // Blocks the calling thread for useTimedDisplay milliseconds while the non-modal
                // form stays up.
                System.Threading.Thread.Sleep(useTimedDisplay);
                canClose = true;
                Close();
                // With system labels this is "OK", which the DialogResult overloads turn into
                // DialogResult.OK.
                return possibleDialogResultsParam[defaultOKResult];
                }
            else
                {
                // Software-closed path: the form stays open after this returns, and the caller
                // must call the public Close, which resets canClose so FormClosing allows it.
                if (showTillClosedBySW)
                    {
                    lMessageText.ForeColor = Color.Blue;
                    lMessageTextMonoSpaced.ForeColor = Color.Blue;
                    lMessageText.ForeColor = Color.Black;
                    lMessageTextMonoSpaced.ForeColor = Color.Black;
                    Refresh();
                    FormControl.optimizeSizeLocation(this, true, false, -1, -1);  // show the very first time
                    Show();
                    System.Threading.Thread.Sleep(1);  // the very first Show takes a lot of time, don't count that time with the short delay displaying the message

                    lMessageText.ForeColor = Color.Black;
                    lMessageTextMonoSpaced.ForeColor = Color.Black;
                    Refresh();
                    // The form was just sized using the sizing text; updateMessage now swaps in
                    // the real message without resizing, so the box keeps the larger size.
                    if (dummyStringForInitialSize != "") {
                        // after first sizing of the messageBox with the longest possible text, display the actual message with updateMessage
                        updateMessage(monoSpaced, messageTextParam);  
                        return possibleDialogResultsParam[defaultNoneResult];
                        }
                    else
                        return possibleDialogResultsParam[defaultNoneResult];
                    }
                else
                    {
                    // Modal path: ShowDialog blocks until a button handler or the X button closes
                    // the form.
                    FormControl.optimizeSizeLocation(this, true, false, -1, -1);
                    dialogResult = possibleDialogResultsParam[defaultNoneResult];   // the answer when the box is closed without a button
                    ShowDialog();
                    return dialogResult;
                    }
                }
            }

        /// <summary>
        /// Same as the core Show with the proportional label.
        /// </summary>
        public string Show(string messageTextParam,
				   string captionParam,
				   string[] possibleDialogResultsParam,
				   int[] mbbParam,
				   int defaultButton,
				   System.Drawing.Color backColor,
				   int horPos,
				   int vertPos,
				   int useTimedDisplay,
				   bool showTillClosedBySW,
				   string dummyStringForInitialSize) {
            return Show(false,messageTextParam, captionParam, possibleDialogResultsParam, mbbParam, defaultButton, backColor, horPos, vertPos, useTimedDisplay, showTillClosedBySW,dummyStringForInitialSize);
            }

        // Show variant allowing for different possibleDialogResultsParam for different languages
        public string Show(bool monoSpaced, 
                            string messageTextParam,
                            string captionParam,
                            string[] possibleDialogResultsParamEN,
                            string[] possibleDialogResultsParamNL,
                            string[] possibleDialogResultsParamJA,
                            int[] mbbParam,
                            int defaultButton,
                            System.Drawing.Color backColor,
                            int horPos,
                            int vertPos,
                            int useTimedDisplay,
                            bool showTillClosedBySW,
                            string dummyStringForInitialSize
                            ) {
            // Any language code other than the three below leaves this empty array in place.
            string[] possibleDialogResultsParam = new string[0];
            switch (Language.language)
                {
                case Language.Code.en:
                    possibleDialogResultsParam = possibleDialogResultsParamEN;
                    break;
                case Language.Code.nl:
                    possibleDialogResultsParam = possibleDialogResultsParamNL;
                    break;
                case Language.Code.ja:
                    possibleDialogResultsParam = possibleDialogResultsParamJA;
                    break;
                }
            // From here on the call is identical to one given a single label array.
            return Show(monoSpaced, messageTextParam, captionParam, possibleDialogResultsParam, mbbParam, defaultButton, backColor, horPos, vertPos, useTimedDisplay, showTillClosedBySW, dummyStringForInitialSize);
            }
        public string Show(string messageTextParam,
                            string captionParam,
                            string[] possibleDialogResultsParamEN,
                            string[] possibleDialogResultsParamNL,
                            string[] possibleDialogResultsParamJA,
                            int[] mbbParam,
                            int defaultButton,
                            System.Drawing.Color backColor,
                            int horPos,
                            int vertPos,
                            int useTimedDisplay,
                            bool showTillClosedBySW,
                            string dummyStringForInitialSize) {
            return Show(false, messageTextParam, captionParam, 
                        possibleDialogResultsParamEN, possibleDialogResultsParamNL, possibleDialogResultsParamJA, 
                        mbbParam, defaultButton, backColor, horPos, vertPos, useTimedDisplay, showTillClosedBySW, 
                        dummyStringForInitialSize);
            }

        /// <summary>
        /// Builds the identity map {0, 1, ..., n-1}, so button i+1 shows label i. For {"Save",
        /// "Discard"} that gives {0, 1}, and closing with X returns "Save", index 0.
        /// </summary>
        public string Show(bool monoSpaced, string messageTextParam, string captionParam, string[] possibleDialogResultsParam)
			    {
            int noOfButtons = possibleDialogResultsParam.Length;
            int[] defaultMbp = new int[noOfButtons];
            for (int i = 0; i < noOfButtons; i++) defaultMbp[i] = i;
            // defaultButton 0 selects no button; more than three labels leave the buttons as they
            // were.
            return Show(monoSpaced, messageTextParam, captionParam, possibleDialogResultsParam, defaultMbp, 0, SystemColors.Control, -1, -1, -1, false, "");
            }

        public string Show(string messageTextParam, string captionParam, string[] possibleDialogResultsParam)
			    {
                return Show(false, messageTextParam, captionParam, possibleDialogResultsParam);
                }
 
        /// <summary>
        /// Bridges MessageBoxButtons to the string-based Show and converts the returned string back
        /// to a DialogResult.
        /// </summary>
        public DialogResult Show(bool monoSpaced, string messageTextParam,
						string captionParam,
						MessageBoxButtons mbbParam,
						int defaultButton,
						System.Drawing.Color backColor,
						int horPos,
						int vertPos,
						int useTimedDisplay,
						bool showTillClosedBySW,
						string dummyStringForInitialSize) {
            // Example: YesNoCancel has value 3, so row {6, 7, 2} labels the buttons "Yes", "No",
            // "Cancel" in English.
            string showDialogResultString = Show(monoSpaced, messageTextParam, captionParam, systemDialogResults, systemMessageBoxButtons[(int)mbbParam], defaultButton, backColor, horPos, vertPos, useTimedDisplay, showTillClosedBySW, dummyStringForInitialSize);
            // The index in systemDialogResults equals the DialogResult value (None 0 through No
            // 7); clicking "No" gives 7, which is DialogResult.No.
            return (DialogResult)Array.IndexOf(systemDialogResults, showDialogResultString);
            }
        
        public DialogResult Show(string messageTextParam,
						string captionParam,
						MessageBoxButtons mbbParam,
						int defaultButton,
						System.Drawing.Color backColor,
						int horPos,
						int vertPos,
						int useTimedDisplay,
						bool showTillClosedBySW,
						string dummyStringForInitialSize)
		{
			return Show(false, messageTextParam, captionParam, mbbParam, defaultButton, backColor, horPos, vertPos, useTimedDisplay, showTillClosedBySW, dummyStringForInitialSize);
		}

        /// <summary>
        /// Defaults give a modal OK box with button 1 preselected, system background and default
        /// placement.
        /// </summary>
        public DialogResult Show(bool monoSpaced, string messageTextParam,
						string captionParam,
						MessageBoxButtons mbbParam = MessageBoxButtons.OK,
						int defaultButton = 1,
						int horPos = -1,
						int vertPos = -1)
        {
            // -1 for useTimedDisplay and false for showTillClosedBySW select the modal path.
            return Show(monoSpaced, messageTextParam, captionParam, mbbParam, defaultButton, SystemColors.Control, horPos, vertPos, -1, false, "");
        }

        public DialogResult Show(string messageTextParam,
						string captionParam,
						MessageBoxButtons mbbParam = MessageBoxButtons.OK,
						int defaultButton = 1,
						int horPos = -1,
						int vertPos = -1)
        {
			// Binds to the monospaced-flag overload with the same parameters, which supplies the
			// system background colour.
			return Show(false, messageTextParam, captionParam, mbbParam, defaultButton, horPos, vertPos);
        }

        /// <summary>
        /// Fixed OK button with button 1 as default, but a caller-chosen background.
        /// </summary>
        public DialogResult Show(bool monoSpaced, string messageTextParam, string captionParam, Color backColor, int horPos = -1, int vertPos = -1) {
			return Show(monoSpaced, messageTextParam, captionParam, MessageBoxButtons.OK, 1, backColor, horPos, vertPos, -1, false, "");
			}

        public DialogResult Show(string messageTextParam, string captionParam, Color backColor, int horPos = -1, int vertPos = -1) {
			return Show(false, messageTextParam, captionParam, backColor, horPos, vertPos);
			}
        public DialogResult Show(bool monoSpaced, string messageTextParam, Color backColor, int horPos = -1, int vertPos = -1) {
			// An empty caption leaves the title bar blank; the panel width then starts from its
			// 200-pixel minimum.
			return Show(monoSpaced, messageTextParam, "", MessageBoxButtons.OK, 1, backColor, horPos, vertPos, -1, false, "");
			}
        public DialogResult Show(string messageTextParam, Color backColor, int horPos = -1, int vertPos = -1) {
			return Show(false, messageTextParam, backColor, horPos, vertPos);
			}

        public DialogResult Show(bool monoSpaced, string messageTextParam, string captionParam, MessageBoxButtons mbbParam, Color backColor, int horPos = -1, int vertPos = -1) {
			return Show(monoSpaced, messageTextParam, captionParam, mbbParam, 1, backColor, horPos, vertPos, -1, false, "");
			}
        public DialogResult Show(string messageTextParam, string captionParam, MessageBoxButtons mbbParam, Color backColor, int horPos = -1, int vertPos = -1) {
			return Show(false, messageTextParam, captionParam, mbbParam, backColor, horPos, vertPos);
			}
        public DialogResult Show(bool monoSpaced, string messageTextParam, MessageBoxButtons mbbParam, Color backColor, int horPos = -1, int vertPos = -1) {
			return Show(monoSpaced, messageTextParam, "", mbbParam, 1, backColor, horPos, vertPos, -1, false, "");
			}
        public DialogResult Show(string messageTextParam, MessageBoxButtons mbbParam, Color backColor, int horPos = -1, int vertPos = -1) {
			return Show(false, messageTextParam, mbbParam, backColor, horPos, vertPos);
			}

        public DialogResult Show(bool monoSpaced, string messageTextParam, MessageBoxButtons mbbParam, int defaultButton, Color backColor, int horPos = -1, int vertPos = -1) {
			return Show(monoSpaced, messageTextParam, "", mbbParam, defaultButton, backColor, horPos, vertPos, -1, false, "");
			}
        public DialogResult Show(string messageTextParam, MessageBoxButtons mbbParam, int defaultButton, Color backColor, int horPos = -1, int vertPos = -1) {
			return Show(false, messageTextParam, mbbParam, defaultButton, backColor, horPos, vertPos);
			}

        public DialogResult Show(bool monoSpaced, string messageTextParam) {
			return Show(monoSpaced, messageTextParam, "", MessageBoxButtons.OK, 1, SystemColors.Control, -1, -1, -1, false, "");
			}
        public DialogResult Show(string messageTextParam) {
			return Show(false, messageTextParam);
			}

        /// <summary>
        /// Timed OK box with no caption: shown for useTimedDisplay milliseconds, then closed; it
        /// returns DialogResult.OK.
        /// </summary>
        public DialogResult Show(bool monoSpaced, string messageTextParam, int useTimedDisplay) {
			return Show(monoSpaced, messageTextParam, "", MessageBoxButtons.OK, 1, SystemColors.Control, -1, -1, useTimedDisplay, false, "");
			}
        public DialogResult Show(string messageTextParam, int useTimedDisplay) {
			// A three-argument call binds to the timed overload, because C# prefers the candidate
			// that needs no omitted optional arguments.
			return Show(false, messageTextParam, useTimedDisplay);
			}

        public DialogResult Show(bool monoSpaced, string messageTextParam,
						bool showTillClosedBySW = false,
						string dummyForLength = "")
        {
            // With showTillClosedBySW false this is a modal Abort/Retry/Ignore box with Ignore
            // preselected; with true it is a non-modal buttonless box that the caller closes
            // later.
            return Show(monoSpaced, messageTextParam, "", MessageBoxButtons.AbortRetryIgnore, 3, SystemColors.Control, -1, -1, -1, showTillClosedBySW, dummyForLength);
            }
        public DialogResult Show(string messageTextParam,
						bool showTillClosedBySW = false,
						string dummyForLength = "")
        {
            return Show(false, messageTextParam, showTillClosedBySW, dummyForLength);
        }

        /// <summary>
        /// Same as the OK box above, but placed at the given coordinates when both are given.
        /// </summary>
        public DialogResult Show(bool monoSpaced, string messageTextParam, int horPos = -1, int vertPos = -1) {
			return Show(monoSpaced, messageTextParam, "", MessageBoxButtons.OK, 1, SystemColors.Control, horPos, vertPos, -1, false, "");
			}
        public DialogResult Show(string messageTextParam, int horPos = -1, int vertPos = -1) {
			return Show(false, messageTextParam, horPos, vertPos);
        }

        /// <summary>
        /// Combines placement with timed display; -1 for useTimedDisplay gives a modal OK box.
        /// </summary>
        public DialogResult Show(bool monoSpaced, string messageTextParam,
                    int horPos = -1, int vertPos = -1, int useTimedDisplay = -1)
		{
			return Show(monoSpaced, messageTextParam, "", MessageBoxButtons.OK, 1, 
                SystemColors.Control, horPos, vertPos, useTimedDisplay, false, "");
		}
		public DialogResult Show(string messageTextParam, int horPos = -1, int vertPos = -1, int useTimedDisplay = -1) {
            return Show(false, messageTextParam, horPos, vertPos, useTimedDisplay);
            }
        /// <summary>
        /// Use this rather than Form.Close for software-closed boxes: it sets canClose first, so
        /// FormClosing does not turn the request into a minimize.
        /// </summary>
        public void Close() {
            canClose = true;
            base.Close();
            }

        // update the message text without closing the messageBox
        public void updateMessage(bool monoSpaced, string messageTextParam, Color backColor) {
            // Only the label chosen by monoSpaced is updated, and positioning is not rerun, so the
            // panel keeps its size and longer text relies on the panel's scrolling.
            if (monoSpaced)
                lMessageTextMonoSpaced.Text = messageTextParam;
            else
                lMessageText.Text = messageTextParam;
            // The background is always reset, to SystemColors.Control when the shorter variants
            // are used.
            pMessageText.BackColor = backColor;
            lMessageText.BackColor = backColor;
            lMessageTextMonoSpaced.BackColor = backColor;
            Refresh();
        }
        // variants of updateMessage
        public void updateMessage(string messageTextParam, Color backColor) {
            updateMessage(false, messageTextParam, backColor);
        }
        /// <summary>
        /// Variant that keeps the system background colour.
        /// </summary>
        public void updateMessage(bool monoSpaced, string messageTextParam) {
            updateMessage(monoSpaced, messageTextParam, SystemColors.Control);
        }
        public void updateMessage(string messageTextParam) {
            updateMessage(false, messageTextParam, SystemColors.Control);
        }

        // quick method to add a message line - overwriting methods delays the previous version
        public string addMessage(bool monoSpaced, string message) {
            // Opens a modal OK box and waits for it to be dismissed, then returns the same text so
            // the caller can reuse it.
            Show(monoSpaced, message);
            return message;
        }
        public string addMessage(string message) {
            Show(false, message);
            return message;
        }
        /// <summary>
        /// Each array's position must match the DialogResult value it stands for, because results
        /// are converted back by array index.
        /// </summary>
        private static string[] systemDialogResultsEN = { "None", "OK", "Cancel", "Abort", "Retry", "Ignore", "Yes", "No" };
        private static string[] systemDialogResultsNL = { "Geen", "OK", "Annuleer", "Stop", "Probeer Opnieuw", "Negeer", "Ja", "Neen" };
        /// <summary>
        /// The same strings as the English array.
        /// </summary>
        private static string[] systemDialogResultsJA = { "None", "OK", "Cancel", "Abort", "Retry", "Ignore", "Yes", "No" };
        /// <summary>
        /// C# runs static initializers in text order, so this line must stay below
        /// systemDialogResultsEN; above it, the field would start as null.
        /// </summary>
        private static string[] systemDialogResults = systemDialogResultsEN;
        // for compatibility reasons, the constructor has to return a array of elements with a value pointing in the array of strings above
        // note: (message)BoxButtons    0       1                 2                        3                    4           5             6
        // indexing                        OK   OKCancel       AbortRetryIgnore       YesNoCancel          YesNo      ReTryCancel     
        private static int[] systemMessageBoxButtonOK = { 1 };
        /// <summary>
        /// Entries are indexes into systemDialogResults: 1 is "OK" and 2 is "Cancel" in English.
        /// </summary>
        private static int[] systemMessageBoxButtonOKCancel = { 1, 2 };
        private static int[] systemMessageBoxButtonAbortRetryIgnore = { 3, 4, 5 };
        private static int[] systemMessageBoxButtonYesNoCancel = { 6, 7, 2 };
        private static int[] systemMessageBoxButtonYesNo = { 6, 7 };
        private static int[] systemMessageBoxButtonRetryCancel = { 4, 2 };

		/// <summary>
		/// Nested static class holding only public static strings, set once on first access.
		/// </summary>
		public static class DevelopmentHistoryAndDependencies
		{
			/// <summary>
			/// A plain display name kept beside the text lines below.
			/// </summary>
			public static string name = "QUAVIVIA MessageBox";

			// Development history and dependencies
			public static string[] historyLines = { 
				"Version 1.6 -- 2023-10-07:",
				"  * allow to minimize/move time-based & SW-dismissed message boxes",
				"Version 1.5 -- 2023-07-10:",
				"  * increase the difference in panel-size vs message-size to avoid cutting bottomline and right",
				"    const 'textPanelAddOn' created in 'positioning'",
				"Version 1.4 -- 2022-03-13:",
				"  * make message-panel AutoScroll and AutoSize",
				"Version 1.3.2 -- 2022-02-14:",
				"  * made compatible with .NET 6",
				"  * made compatible with new QUAVIVIA naming conventions",
				"Version 1.3.1 -- 2022-01-25:",
				"  * remaining effect of 'properClosingButtonClicked' needed to be removed, time-delayed-closing didn't work anymore",
				"Version 1.3 -- 2022-01-24:",
				"  * aborted trial to make the 'showTillClosedBySW' minimizable",
				"  * remaining effect: override the Form.Close method with one that disables the 'X'-closing",
				"  *                   no ControlBox in case of 'showTillClosedBySW' and 'useTimedDisplay'",
				"Version 1.2 -- 2021-12-12:",
				"  * standard messagebox startposition: WindowsDefaultBounds",
				"  * use FormControl to make sure the buttons are displayable if a position or centering is specified",
				"Version 1.1 -- 2021-11-20:",
				"  * don't forsee place for the buttons if they are not visible",
				"Version 1 -- 2020-03-10:",
				"  * in general, naming changed to QUAVIVIA, leaving out hyphen and underscore",
				"  * remove the superclass QUAVIVIA_FormWithMessageSpace",
				"  * recreated as a class library - dll",
                "Version 0.0 -- 2019-07-21",
                "  added the possibility of user-defined message buttons",
                "        equivalent of system buttons implemented as special case of user buttons",
				"Version 0.0 -- 2018-03-16",
                "  corrected width aspect of message text panel",
				"Version 0.0 -- 2017-07-31",
				"  create a superclass QUAVIVIA_FormWithMessageSpace",
				"Version 0.0 -- 2017-07-23",
                "  make it easier to display a box with simple text anywhere on the screen",
				"Version 0.0 -- 2016-11-27",
				"  integerToBeAdded possibility to specify coordinates of the messagebox",
				"Version 0.0 -- 016-11-01",
				"  made the messagebox 'TopMost'",
				"Version 0.0 -- 2016-06-28",
				"  change message text from textbox to label inside a scrollable panel",
				"Version 0.0 -- 2016-06-26",
				"  update the automatic sizing of the form and textbox",
				"Version 0.0 -- 2016-06-25",
				"  original development",
				""};
			}
		}
	}
