/*
 * Shows a number entry dialog whose label, size, range, precision and step are set from
 * constructor arguments. Each constructor runs the designer setup first.
 * GetNumberFormConstructorMain then lays out the controls around the label and configures
 * nudGetNumber. Callers read nudGetNumber.Value after ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVIVIA
{
    public partial class GetNumberForm : Form
    {
        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA GetNumberForm";
            public static string[] historyLines = {
                "Version: 1.1 -- 2023-06-25",
                "  shift elements down with height of label, change box size with label width",
                "Version: 1 -- 2022-10-18",
                "  integerToBeAdded possibility to position the window",
                "Version: 0 -- 2022-03-13",
                "  original version",
                ""
            };
            public static string[] QUAVIVIA_dependencies = {
                "THIS", "   " + name + "  --  " + historyLines[0],
                ""
            };
        }

        private void GetNumberFormConstructorMain(string caption, string label, decimal value, decimal min, decimal max, int decimalPlaces)
        {
            this.Text = caption;
            lGetNumberFormLabel.Text = label;
            int labelWidth = lGetNumberFormLabel.Width;
            // Computes how far the controls must move down to clear the label. With the designer
            // layout (label at 18, height 20, box at 64), dist is 18+20-64+5 = -21, so nothing
            // moves. A three-line label of height 60 gives 19, which shifts the box, both buttons
            // and the form bottom down by 19.
            int dist = lGetNumberFormLabel.Location.Y + lGetNumberFormLabel.Height - nudGetNumber.Location.Y + 5;
            if (dist > 0)
            {
                this.Height += dist;
                nudGetNumber.Location = new Point(nudGetNumber.Location.X, nudGetNumber.Location.Y + dist);
                bContinue.Location = new Point(bContinue.Location.X, bContinue.Location.Y + dist);
                bCancel.Location = new Point(bCancel.Location.X, bCancel.Location.Y + dist);
            }
            // Widens the form to the label width plus 50 when the label would not otherwise fit.
            if (labelWidth > this.Width - 50)
                this.Width = labelWidth + 50;
            // With a manual start position the current location is passed on; otherwise -1 is
            // passed for both coordinates.
            if (this.StartPosition==FormStartPosition.Manual)
                FormControl.optimizeSizeLocation(this, true, true, this.Location.Y, this.Location.X);
            else FormControl.optimizeSizeLocation(this, true, true, -1, -1);
            // The limits are set before Value because NumericUpDown rejects a value outside its
            // current range.
            nudGetNumber.Minimum = min;
            nudGetNumber.Maximum = max;
            nudGetNumber.DecimalPlaces = decimalPlaces;
            // An out-of-range start value is replaced by the midpoint, and the step becomes a
            // tenth of max+min: value 150 with range 0..100 gives 50 and a step of 10. Otherwise
            // the step is 0.5 for one decimal place, 0.1 for two, and 1 for any other count.
            Boolean outside_range = (value < nudGetNumber.Minimum || value > nudGetNumber.Maximum);
            if (outside_range) value = (nudGetNumber.Maximum + nudGetNumber.Minimum) / 2;
            nudGetNumber.Value = value;
            nudGetNumber.Increment = 1;
            if (outside_range) nudGetNumber.Increment = (nudGetNumber.Maximum + nudGetNumber.Minimum) / 10;
            else if (decimalPlaces == 1) nudGetNumber.Increment = (decimal)0.5;
            else if (decimalPlaces == 2) nudGetNumber.Increment = (decimal)0.1;
        }

        private void GetNumberFormConstructorLocation(Point location)
        {
            this.StartPosition = FormStartPosition.Manual;
            this.Location = location;
        }

        public GetNumberForm(string caption="", string label="", decimal value = 0, decimal min = 0, decimal max = 100, int decimalPlaces = 0)
        {
            InitializeComponent();
            GetNumberFormConstructorMain(caption, label, value, min, max, decimalPlaces);
        }

        public GetNumberForm(Point location, string caption = "", string label = "", decimal value = 0, decimal min = 0, decimal max = 100, int decimalPlaces = 0)
        {
            InitializeComponent();
            GetNumberFormConstructorLocation(location);
            GetNumberFormConstructorMain(caption, label, value, min, max, decimalPlaces);
        }
        /// <summary>
        /// The range is 0 to 10^digitsBeforeComma, so 2 digits gives 0..100. This constructor does
        /// not set a position.
        /// </summary>
        public GetNumberForm(string label, int digitsBeforeComma = 2, int digitsAfterComma = 0, decimal initialValue = 0)
        {
            InitializeComponent();
            GetNumberFormConstructorMain("", label, initialValue, 0, (decimal)Math.Pow(10, digitsBeforeComma), digitsAfterComma);
        }
    }
}
