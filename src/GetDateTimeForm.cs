/*
 * Dialog that shows one instant as both UTC and local time in two linked date-time pickers.
 * Editing either picker recomputes the other through the localToUTC and UtcToLocal extension
 * methods. The busyUpdatingDates flag breaks the loop in which each assignment raises the other
 * picker's ValueChanged. Every constructor runs InitializeComponent, then the texts, then an
 * optional location and an optional starting value. The two checkboxes rewrite the UTC value, and
 * the UTC handler carries that change to the local picker. The confirm button closes the dialog
 * with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVIVIA
{
    public partial class GetDateTimeForm : Form
    {
        /// <summary>
        /// True while one picker is being set from the other; both ValueChanged handlers return at
        /// once while it is set.
        /// </summary>
        bool busyUpdatingDates;

        /// <summary>
        /// Reapplies the label and button texts for the current Language.language after
        /// InitializeComponent, and starts the guard flag cleared.
        /// </summary>
        void GetDateTimeFormConstructorTexts()
        {
            lLocalTime.Text = LanguageDependentStrings.lLocalTime;
            lUTCTime.Text   = LanguageDependentStrings.lUTCTime;
            bConfirm.Text   = CommonLanguageDependentStrings.WinUIconfirm;

            busyUpdatingDates = false;
        }

        void GetDateTimeFormConstructorLocation(Point location)
        {
            // Manual start position is needed, otherwise Windows Forms ignores Location when the
            // form is shown.
            StartPosition = FormStartPosition.Manual;
            Location = location;
        }

        /// <summary>
        /// The flag is raised first so these assignments do not trigger the handlers'
        /// recomputation. A DateTimePicker throws when given a value outside its MinDate..MaxDate
        /// range. The empty catch swallows that, so the picker keeps its previous value, which by
        /// default is the current time.
        /// </summary>
        void GetDateTimeFormConstructorInitialDateTime(DateTime origDt, bool local)
        {
            busyUpdatingDates = true;

            if (local)
            {
                try
                {
                    dtpLocal.Value = origDt;
                    dtpUTC.Value = origDt.localToUTC();
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    dtpUTC.Value = origDt;
                    dtpLocal.Value = origDt.UtcToLocal();
                }
                catch
                {
                }
            }

            // The local picker is treated as the reference whichever branch ran, so a failed UTC
            // assignment is still brought into line here.
            dtpUTC.Value = dtpLocal.Value.localToUTC(); //added  2022-03-14  -- otherwise seconds are not identical

            busyUpdatingDates = false;

        }

        /// <summary>
        /// The local picker starts at the current time, and UTC is derived from it. Because the
        /// flag is clear, this assignment also raises dtpUTC_ValueChanged, which writes the
        /// converted value back into dtpLocal.
        /// </summary>
        public GetDateTimeForm()
        {
            InitializeComponent();
            GetDateTimeFormConstructorTexts();
            dtpUTC.Value = dtpLocal.Value.localToUTC();
        }

        public GetDateTimeForm(Point location)
        {
            InitializeComponent();
            GetDateTimeFormConstructorTexts();
            GetDateTimeFormConstructorLocation(location);
            dtpUTC.Value = dtpLocal.Value.localToUTC();
        }

        /// <summary>
        /// With local left at its default of true, origDt is read as a local time; pass false to
        /// give a UTC time.
        /// </summary>
        public GetDateTimeForm(DateTime origDt, bool local = true)
        {
            InitializeComponent();
            GetDateTimeFormConstructorTexts();
            GetDateTimeFormConstructorInitialDateTime(origDt, local);
        }

        public GetDateTimeForm(Point location, DateTime origDt, bool local = true)
        {
            InitializeComponent();
            GetDateTimeFormConstructorTexts();
            GetDateTimeFormConstructorLocation(location);
            GetDateTimeFormConstructorInitialDateTime(origDt, local);
        }

        /// <summary>
        /// Identifies this component by name and keeps its change notes as text lines.
        /// </summary>
        static public class DevelopmentHistoryAndDependencies
        {
            static public string name = "QUAVIVIA GetDateTimeForm";

            static public string[] historyLines = new string[]
            {
              "Version: 1.2 -- 2022-11-10",
              "  avoid initial dates that are impossible/illegal",
              "Version: 1.1 -- 2022-10-18",
              "  integerToBeAdded possibility to position the window",
              "Version: 1 -- 2022-09-14",
              "  integerToBeAdded support for 'no day' and 'no month, no day'",
              "Version: 0 -- 2022-06-13",
              "  original version",
              ""
            };

            /// <summary>
            /// Static fields are initialised in textual order, so this array must stay below name
            /// and historyLines; moved above them, it would read them before they are set.
            /// </summary>
            static public string[] QUAVIVIA_dependencies =
            {
                "THIS",
                $"   {name}  --  {historyLines[0]}",
                ""
            };
        }







        /// <summary>
        /// Each getter picks the Dutch or Japanese table for nl or ja. Any other language code
        /// falls to the English table through default, whose position among the case labels does
        /// not matter.
        /// </summary>
        static public class LanguageDependentStrings
        {
            public static string lLocalTime     { get { switch (Language.language) {  default:
                      return LanguageDependentStringsEN.lLocalTime;    case Language.Code.nl: return LanguageDependentStringsNL.lLocalTime;    case Language.Code.ja: return LanguageDependentStringsJA.lLocalTime; } } }
            public static string lUTCTime       { get { switch (Language.language) {  default:
                      return LanguageDependentStringsEN.lUTCTime;      case Language.Code.nl: return LanguageDependentStringsNL.lUTCTime;      case Language.Code.ja: return LanguageDependentStringsJA.lUTCTime; } } }
            public static string cbNoMonthNoDay { get { switch (Language.language) {  default:
                      return LanguageDependentStringsEN.cbNoMonthNoDay;case Language.Code.nl: return LanguageDependentStringsNL.cbNoMonthNoDay;case Language.Code.ja: return LanguageDependentStringsJA.cbNoMonthNoDay; } } }
            public static string cbNoDay        { get { switch (Language.language) {  default:
                      return LanguageDependentStringsEN.cbNoDay;       case Language.Code.nl: return LanguageDependentStringsNL.cbNoDay;       case Language.Code.ja: return LanguageDependentStringsJA.cbNoDay; } } }
        }

        static public class LanguageDependentStringsEN
        {
            public static string lLocalTime = "Local Time";
            public static string lUTCTime = "UTC Time";
            public static string cbNoMonthNoDay = "Set to \"no month, no day\" (1/1 01:02:53)";
            public static string cbNoDay = "Set to \"no day\" (x/1 02:03:54)";
        }

        static public class LanguageDependentStringsNL
        {
            public static string lLocalTime = "Lokale Tijd";
            public static string lUTCTime = "UTC Tijd";
            public static string cbNoMonthNoDay = "Zet als \"zonder maand, zonder dag\" (1/1 01:02:53)";
            public static string cbNoDay = "Zet als \"zonder dag\" (x/1 02:03:54)";
        }

        static public class LanguageDependentStringsJA
        {
            public static string lLocalTime = "Local Time";
            public static string lUTCTime = "UTC Time";
            public static string cbNoMonthNoDay = "Set to \"no month, no day\" (1/1 01:02:53)";
            public static string cbNoDay = "Set to \"no day\" (x/1 02:03:54)";
        }



    



    

        /// <summary>
        /// Only a user edit reaches the conversion; the flag keeps the resulting dtpLocal change
        /// from converting back into dtpUTC.
        /// </summary>
        private void dtpUTC_ValueChanged(object sender, EventArgs e)
        {
            if (busyUpdatingDates)
            { return; }

            busyUpdatingDates = true;

            dtpLocal.Value = dtpUTC.Value.UtcToLocal();

            busyUpdatingDates = false;
        }

        /// <summary>
        /// Mirror of the UTC handler: a local edit is converted to UTC under the same guard.
        /// </summary>
        private void dtpLocal_ValueChanged(object sender, EventArgs e)
        {
            if (busyUpdatingDates)
            { return; }

            busyUpdatingDates = true;

            dtpUTC.Value = dtpLocal.Value.localToUTC();

            busyUpdatingDates = false;
        }

        /// <summary>
        /// Acts only on checking; unchecking leaves the value as it is. The new UTC value reaches
        /// dtpLocal through dtpUTC_ValueChanged.
        /// </summary>
        private void cbNoMonthNoDay_CheckedChanged(object sender, EventArgs e)
        {
            if (cbNoMonthNoDay.Checked)
            {
                dtpUTC.Value = dtpUTC.Value.SetToNoMonthNoDay();
            }
        }

        /// <summary>
        /// Same pattern as the no-month box, using SetToNoDay. Both boxes can be checked, and each
        /// applies its own rewrite when ticked.
        /// </summary>
        private void cbNoDay_CheckedChanged(object sender, EventArgs e)
        {
            if (cbNoDay.Checked)
            {
                dtpUTC.Value = dtpUTC.Value.SetToNoDay();
            }
        }
    }

}
