/*
 * Static helpers that each show one input form modally and return what it holds after it closes.
 * The date helpers and Text read the control value whichever way the dialog was closed. Number
 * throws when the result is not OK.
 */
namespace QUAVIVIA;

public static class GetInfoViaForm
{
    public static class DevelopmentHistoryAndDependencies
    {
        public static string name = "QUAVIVIA GetInfoViaForm";
        public static string[] historyLines = {
            "Version: 0 -- 2022-08-15",
            "  original version",
            ""
        };
        public static string[] QUAVIVIA_dependencies = {
            "THIS", "   " + name + "  --  " + historyLines[0],
            ""
        };
    }
    public static DateTime DateTimeUTC()
    {
        GetDateTimeForm getDateTimeForm = new GetDateTimeForm();
        getDateTimeForm.ShowDialog();
        return getDateTimeForm.dtpUTC.Value;
    }
    public static DateTime DateTimeULocal()
    {
        GetDateTimeForm getDateTimeForm = new GetDateTimeForm();
        getDateTimeForm.ShowDialog();
        return getDateTimeForm.dtpLocal.Value;
    }
    /// <summary>
    /// origDt and local are passed to GetDateTimeForm to set its starting state, and the result is
    /// read from the UTC picker.
    /// </summary>
    public static DateTime DateTimeUTC(DateTime origDt, bool local = true)
    {
        GetDateTimeForm getDateTimeForm = new GetDateTimeForm(origDt, local);
        getDateTimeForm.ShowDialog();
        return getDateTimeForm.dtpUTC.Value;
    }
    public static DateTime DateTimeULocal(DateTime origDt, bool local = true)
    {
        GetDateTimeForm getDateTimeForm = new GetDateTimeForm(origDt, local);
        getDateTimeForm.ShowDialog();
        return getDateTimeForm.dtpLocal.Value;
    }
    public static decimal Number(string caption = "", string label = "", decimal value = 0, decimal min = 0, decimal max = 100, int decimalPlaces = 0)
    {
        GetNumberForm getNumberForm = new GetNumberForm(caption, label, value, min, max, decimalPlaces);
        if (getNumberForm.ShowDialog() != DialogResult.OK) throw new OperationCanceledException();   // cancelled: no number
        return getNumberForm.nudGetNumber.Value;
    }
    /// <summary>
    /// Passes false as the form's fourth argument. GetText.getText passes its password flag in that
    /// position and also supports an initial text.
    /// </summary>
    public static string Text(string caption = "", string label = "", bool multiLine = true)
    {
        GetTextForm getTextForm = new GetTextForm(caption, label, multiLine, false);
        getTextForm.ShowDialog();
        return getTextForm.tbText.Text;
    }
}
