// Stand-in version-control plugin: indexes Git working copies with the git command line. The package
// finds it in its Modules folder; it is also the SDK's example of a plugin.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using SourceIndexing.Interface;

namespace GitIndexer
{
    [CustomIndexer("Git")]
    [Guid("f699a55c-c4c3-49b1-848d-34a3947f5d15")]
    public class GitIndexer : ISourceIndexer
    {
        private IIndexerHost m_host;

        public IIndexerHost Host
        {
            set { m_host = value; }
        }

        public string Name
        {
            get { return "Git"; }
        }

        public void IndexFolder(string FolderPath, bool recursive)
        {
            string[] folder = folderInfo(FolderPath);
            if (folder[1].Length == 0)
            {
                m_host.OutputInfo(string.Format("\"{0}\" is not a Git working copy", FolderPath));
                return;
            }

            foreach (KeyValuePair<string, FileStatus> file in listFiles(FolderPath, "."))
            {
                // git lists the files of subfolders too; they are left out when only the folder
                // itself is asked for.
                if (!recursive && file.Key.IndexOf('/') != -1)
                {
                    continue;
                }

                string path = Path.GetFullPath(Path.Combine(FolderPath, file.Key));
                // A file that is deleted but not committed is still listed by git.
                if (File.Exists(path))
                {
                    ICommandArgs args = m_host.CreateCommandArgs();
                    setArgs(args, path, folder, file.Key);
                    m_host.AddFile(path, file.Value, args);
                }
            }
        }

        public FileStatus GetFileInfo(string FilePath, ref ICommandArgs Args)
        {
            string directory = Path.GetDirectoryName(FilePath);
            string[] folder = folderInfo(directory);
            string name = Path.GetFileName(FilePath);
            FileStatus status;

            Args["FilePath"] = FilePath;
            if (folder[1].Length == 0 ||
                !listFiles(directory, name).TryGetValue(name, out status))
            {
                // Outside any working copy, or ignored by it
                return FileStatus.Unversioned;
            }
            setArgs(Args, FilePath, folder, name);
            return status;
        }

        public void SetCredentials(string userName, string password)
        {
            // A local repository asks for no credentials; the user is reported so the run shows
            // whose they were.
            m_host.OutputInfo(string.Format("Credentials set for user \"{0}\"", userName));
        }

        public string[] GetCommandArgs()
        {
            return new string[] { "Repository", "RepoPath" };
        }

        public string GetExtractCommand()
        {
            return "git -C \"%Repository%\" show %Revision%:\"%RepoPath%\" > \"%SRCSRVTRG%\"";
        }

        // The status of each file under the folder that matches the pathspec, by its path relative to
        // the folder; ignored files are left out.
        private Dictionary<string, FileStatus> listFiles(string folder, string pathspec)
        {
            Dictionary<string, FileStatus> files = new Dictionary<string, FileStatus>();
            addFiles(files, folder, "--cached", pathspec, FileStatus.CheckedIn);
            addFiles(files, folder, "--modified", pathspec, FileStatus.Modified);
            addFiles(files, folder, "--others --exclude-standard", pathspec, FileStatus.Unversioned);
            return files;
        }

        private void addFiles(Dictionary<string, FileStatus> files, string folder, string options, string pathspec, FileStatus status)
        {
            string output = runGit(folder, string.Format("ls-files -z {0} -- \"{1}\"", options, pathspec));
            if (output == null)
            {
                return;
            }
            foreach (string file in output.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries))
            {
                files[file] = status;
            }
        }

        // What the files of a folder share: the commit, the repository (empty outside a working
        // copy) and the folder's path in the repository
        private static string[] folderInfo(string folder)
        {
            return new string[] { gitValue(folder, "rev-parse HEAD"), gitValue(folder, "rev-parse --show-toplevel"), gitValue(folder, "rev-parse --show-prefix") };
        }

        private static void setArgs(ICommandArgs args, string fullPath, string[] folder, string relativePath)
        {
            args["FilePath"] = fullPath;
            args["Revision"] = folder[0];
            args["Repository"] = folder[1];
            // The path in the repository is what "git show" needs to find the file in a commit.
            args["RepoPath"] = folder[2] + relativePath;
        }

        // A value git prints on one line; empty when git fails, e.g. before the first commit.
        private static string gitValue(string folder, string arguments)
        {
            string output = runGit(folder, arguments);
            return output == null ? "" : output.Trim();
        }

        // Runs git in the folder; null when git fails, e.g. outside a working copy.
        private static string runGit(string folder, string arguments)
        {
            Process git = new Process();
            git.StartInfo.FileName = "git";
            git.StartInfo.Arguments = string.Format("-C \"{0}\" {1}", folder, arguments);
            git.StartInfo.UseShellExecute = false;
            git.StartInfo.CreateNoWindow = true;
            git.StartInfo.RedirectStandardOutput = true;
            git.StartInfo.RedirectStandardError = true;
            git.StartInfo.StandardOutputEncoding = Encoding.UTF8;
            git.Start();
            string output = git.StandardOutput.ReadToEnd();
            git.StandardError.ReadToEnd();
            git.WaitForExit();
            return git.ExitCode == 0 ? output : null;
        }
    }
}
