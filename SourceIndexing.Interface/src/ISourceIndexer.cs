/*
 * An indexer gets its host through the write-only Host property, scans folders and reports each
 * file's status.
 */
namespace SourceIndexing.Interface
{
    public interface ISourceIndexer
    {
        IIndexerHost Host { set; }
        string Name { get; }
        void IndexFolder(string FolderPath, bool recursive);
        /// <summary>
        /// Args is passed by ref, so an implementation may replace the caller's instance rather
        /// than only fill it.
        /// </summary>
        FileStatus GetFileInfo(string FilePath, ref ICommandArgs Args);
        void SetCredentials(string userName, string password);
        string[] GetCommandArgs();
        string GetExtractCommand();
    }
}
