/*
 * What an indexer can ask of its host: record files, create arguments, output text.
 */
namespace SourceIndexing.Interface
{
    public interface IIndexerHost
    {
        void AddFile(string filePath, FileStatus status, ICommandArgs Args);
        ICommandArgs CreateCommandArgs();
        void OutputInfo(string text);
    }
}
