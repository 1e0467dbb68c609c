/*
 * Shows a text entry form modally, single-line or multi-line and optionally with the password
 * flag, preset with an initial text. It returns the text box content after the form closes.
 */
namespace QUAVIVIA;

public static class GetText
{
    public static class DevelopmentHistoryAndDependencies
    {
        public static string name = "QUAVIVIA GetText";
        public static string[] historyLines = {
            "Version: 2 -- 2023-11-01",
            "  optimize size and position of form",
            "Version: 1 -- 2023-07-28",
            "  integerToBeAdded support for an initial text",
            "Version: 0 -- 2023-07-26",
            "  original version",
            ""
        };
        public static string[] QUAVIVIA_dependencies = {
            "THIS", "   " + name + "  --  " + historyLines[0],
            ""
        };
    }
    public static string getText(string caption = "", string label = "", string initialText = "", bool multiLine = true, bool password = false)
        {
        GetTextForm getTextForm = new GetTextForm(caption, label, multiLine, password);
        // The initial text is set after construction and before ShowDialog so it is already in the
        // box when the form appears. The text is returned whichever way the dialog was closed.
        getTextForm.tbText.Text = initialText;
        getTextForm.ShowDialog();
            return getTextForm.tbText.Text;
        }
}
