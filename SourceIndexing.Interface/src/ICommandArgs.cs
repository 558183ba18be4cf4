/*
 * Read-write string values looked up by string key; IIndexerHost.CreateCommandArgs returns one.
 */
namespace SourceIndexing.Interface
{
    public interface ICommandArgs
    {
        string this[string key]
        {
            get;
            set;
        }
    }
}
