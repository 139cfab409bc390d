// Stand-in for _CoreLibBasics_.IO.Path, IO.FileDialog_Open and IO.FolderDialog (VL's generated CoreLib
// file nodes): the default path, whether a file or folder exists, and creating the dialog nodes.
using VL.Core;
using LibPath = VL.Lib.IO.Path;

namespace _CoreLibBasics_.IO.Path
{
    public static class _Operations_
    {
        public static LibPath CreateDefault() => LibPath.Default;

        public static bool FileExists(LibPath Input) => Input != null && global::System.IO.File.Exists(Input.Value);

        public static bool DirectoryExists(LibPath Input) => Input != null && global::System.IO.Directory.Exists(Input.Value);
    }
}

namespace _CoreLibBasics_.IO.FileDialog_Open
{
    public static class _Operations_
    {
        public static global::VL.Lib.IO.FileDialogOpen Create(NodeContext Node_Context) => new global::VL.Lib.IO.FileDialogOpen();
    }
}

namespace _CoreLibBasics_.IO.FolderDialog
{
    public static class _Operations_
    {
        public static global::VL.Lib.IO.FolderDialog Create(NodeContext Node_Context) => new global::VL.Lib.IO.FolderDialog();
    }
}
