/*
 * Abstract writer that turns any archive into a string for storage.
 */
using Asserts.scripts.gameScript.manager.archive;
using UnityEngine;

namespace DefaultNamespace
{
    public abstract class BaseArchiveWriter
    {
        public abstract string writeToString<T>(T archive) where T : BaseArchive;
    }
}
