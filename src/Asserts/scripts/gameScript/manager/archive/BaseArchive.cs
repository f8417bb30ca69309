/*
 * collectData copies live game state into an archive; releaseData writes it back.
 */
using UnityEngine;

namespace Asserts.scripts.gameScript.manager.archive
{
    public abstract class BaseArchive
    {
        public abstract void collectData();
        public abstract void releaseData();
    }
}
