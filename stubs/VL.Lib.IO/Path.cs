// Stand-in for VL.Lib.IO's Path (a file or folder path that converts to and from string), its
// helpers (PathExtension) and the file/folder dialogs (FileDialogOpen, FolderDialog), which open the
// WinForms dialogs when asked to and report what was chosen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VL.Lib.Collections;

namespace VL.Lib.IO
{
    public sealed class Path : IEquatable<Path>
    {
        public static readonly Path Default = new Path("");

        public Path(string path) { Value = path ?? ""; }

        public string Value { get; }

        public static implicit operator string(Path path) => path?.Value;
        public static explicit operator Path(string path) => new Path(path);

        /// <summary>The folder (without trailing separator), the name without extension and the extension (with its dot).</summary>
        public void Filename(out string Directory_Out, out string Filename_Out, out string Extension_Out)
        {
            Directory_Out = System.IO.Path.GetDirectoryName(Value) ?? "";
            Filename_Out = System.IO.Path.GetFileNameWithoutExtension(Value);
            Extension_Out = System.IO.Path.GetExtension(Value);
        }

        /// <summary>The files in this folder that match the pattern (e.g. "*.wav"), optionally in its subfolders and hidden ones too.</summary>
        public Spread<Path> GetFiles(string searchPattern, bool includeSubdirectories, bool includeHidden)
        {
            if (!Directory.Exists(Value))
                return Spread<Path>.Empty;
            return new DirectoryInfo(Value)
                .EnumerateFiles(string.IsNullOrEmpty(searchPattern) ? "*" : searchPattern, includeSubdirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                .Where(f => includeHidden || (f.Attributes & FileAttributes.Hidden) == 0)
                .OrderBy(f => f.FullName, StringComparer.Ordinal)
                .Select(f => new Path(f.FullName))
                .ToSpread();
        }

        /// <summary>The folders in this folder that match the pattern, optionally in its subfolders and hidden ones too.</summary>
        public IEnumerable<Path> GetDirectories(string searchPattern, bool includeSubdirectories, bool includeHidden)
        {
            if (!Directory.Exists(Value))
                return Enumerable.Empty<Path>();
            return new DirectoryInfo(Value)
                .EnumerateDirectories(string.IsNullOrEmpty(searchPattern) ? "*" : searchPattern, includeSubdirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                .Where(d => includeHidden || (d.Attributes & FileAttributes.Hidden) == 0)
                .OrderBy(d => d.FullName, StringComparer.Ordinal)
                .Select(d => new Path(d.FullName))
                .ToList();
        }

        public bool Equals(Path other) => other != null && other.Value == Value;
        public override bool Equals(object obj) => obj is Path p && Equals(p);
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value;
    }

    public static class PathExtension
    {
        public static Path ToPath(this string path) => new Path(path);

        /// <summary>The path of a file named name+extension in the folder.</summary>
        public static Path Filename(string directory, string filename, string extension)
        {
            directory = directory ?? "";
            var separator = directory.Length == 0 || directory.EndsWith("/") || directory.EndsWith("\\") ? "" : System.IO.Path.DirectorySeparatorChar.ToString();
            return new Path(directory + separator + filename + extension);
        }
    }

    /// <summary>Opens a file dialog when Open is set; reports the chosen files (and Chosen) once the dialog closes with OK.</summary>
    public sealed class FileDialogOpen : IDisposable
    {
        Spread<Path> chosen = Spread<Path>.Empty;

        public Spread<Path> Update(string Title_In, string InitialPath_In, string Filter_In, bool MultiSelect_In, bool ShowHidden_In, bool Open_In, ref bool Chosen_Out)
        {
            Chosen_Out = false;
            if (!Open_In)
                return chosen;
            using (var dialog = new OpenFileDialog { Title = Title_In, Multiselect = MultiSelect_In })
            {
                if (!string.IsNullOrEmpty(Filter_In))
                    dialog.Filter = Filter_In;
                if (!string.IsNullOrEmpty(InitialPath_In))
                {
                    dialog.InitialDirectory = Directory.Exists(InitialPath_In) ? InitialPath_In : System.IO.Path.GetDirectoryName(InitialPath_In);
                    if (File.Exists(InitialPath_In))
                        dialog.FileName = System.IO.Path.GetFileName(InitialPath_In);
                }
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    chosen = dialog.FileNames.Select(f => new Path(f)).ToSpread();
                    Chosen_Out = true;
                }
            }
            return chosen;
        }

        public void Dispose() { }
    }

    /// <summary>Opens a folder dialog when Open is set; reports the chosen folder (and Chosen) once the dialog closes with OK.</summary>
    public sealed class FolderDialog : IDisposable
    {
        Path chosen = Path.Default;

        public Path Update(string Description_In, string InitialPath_In, bool ShowNewFolderButton_In, bool Open_In, ref bool Chosen_Out)
        {
            Chosen_Out = false;
            if (!Open_In)
                return chosen;
            using (var dialog = new FolderBrowserDialog { Description = Description_In, ShowNewFolderButton = ShowNewFolderButton_In })
            {
                if (!string.IsNullOrEmpty(InitialPath_In))
                    dialog.SelectedPath = InitialPath_In;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    chosen = new Path(dialog.SelectedPath);
                    Chosen_Out = true;
                }
            }
            return chosen;
        }

        public void Dispose() { }
    }
}
