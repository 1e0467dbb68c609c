// Stand-in for IWshRuntimeLibrary.IWshShortcut, the COM interop type of the Windows Script Host (WScript.Shell),
// which exists only on Windows. It holds the members that QUAVIVIA.Shortcut calls, so that the sources build here;
// the COM objects behind it (WScript.Shell, Shell.Application) can only be created on Windows.
namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        string Description { get; set; }
        void Save();
    }
}
