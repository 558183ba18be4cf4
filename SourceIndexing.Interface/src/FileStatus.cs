/*
 * Three file states, passed to IIndexerHost.AddFile and returned from ISourceIndexer.GetFileInfo.
 */
namespace SourceIndexing.Interface
{
    public enum FileStatus
    {
        Modified,
        Unversioned,
        CheckedIn
    }
}
