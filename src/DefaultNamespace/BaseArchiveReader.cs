/*
 * Abstract reader that turns a stored string into a new archive of type T.
 */
using Asserts.scripts.gameScript.manager.archive;

namespace DefaultNamespace
{
    public abstract class BaseArchiveReader
    {
        public abstract T readAsBean<T>(string data) where T : BaseArchive, new();
    }
}
