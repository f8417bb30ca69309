/*
 * Stores game snapshots in PlayerPrefs as XML strings, each under the key playerArchive__ plus a
 * caller's name, and keeps an index of those keys under archiveNames, joined with '&'. init reads
 * the index into memory. Saving and deleting change the in-memory list and then rewrite the whole
 * index from it, so init must run first or earlier names drop out of the index. A save builds a
 * new archive that collects live state, serializes it and stores it; a load deserializes the
 * stored string and has the archive push its fields back into the game.
 */
using System;
using System.Collections.Generic;
using Asserts.scripts.gameScript.manager.archive;
using Asserts.scripts.RenteTec.util;
using DefaultNamespace;
using gameScript.manager;
using UnityEngine;

namespace Asserts.scripts.gameScript.manager
{
    public class ArchiveManager : BaseManager
    {
        public const string ArchiveName_Internal = "ArchiveName_Internal";
        public const string playerArchiveNamePrefix = "playerArchive__";

        /// <summary>
        /// Holds full prefixed keys, not bare names; a name containing '&amp;' would split into
        /// several entries on the next init.
        /// </summary>
        private List<string> allPlayerArchvieNames = new List<string>();

        public ArchiveManager()
        {
        }

        public override void init()
        {
            getAllArchiveNames();
        }

        public override void loop()
        {
        }

        public override bool needLoop()
        {
            return false;
        }

        public override void reset()
        {
        }


        #region 添加新的存档

        public void saveArchive<T>(string name = "defaultName") where T : BaseArchive, new()
        {
            var arhiveName = playerArchiveNamePrefix + name;
            // collectData fills the fresh archive from live game state before it is serialized;
            // without it the stored XML would hold only default values.
            var archive = new T();
            archive.collectData();


            var writer = new ArchiveXMLWriter();
            var data = writer.writeToString(archive);

            PlayerPrefs.SetString(arhiveName, data);
            PlayerPrefs.Save();

            allPlayerArchvieNames.Add(arhiveName);
            saveAllArchiveNames();
        }

        public bool loadArchive<T>(string name = "defaultName") where T : BaseArchive, new()
        {
            var arhiveName = playerArchiveNamePrefix + name;

            if (!PlayerPrefs.HasKey(arhiveName))
            {
                return false;
            }


            var data = PlayerPrefs.GetString(arhiveName);
            var reader = new ArchiveXMLReader();
            var archive = reader.readAsBean<T>(data);
            // releaseData writes the loaded values into the running game; a string that fails to
            // parse still reaches here, as a default-valued archive.
            archive.releaseData();
            return true;
        }

        public void deleteArchive(string name)
        {
            PlayerPrefs.DeleteKey(playerArchiveNamePrefix + name);
            allPlayerArchvieNames.RemoveAll(i => i == playerArchiveNamePrefix + name);
            saveAllArchiveNames();
        }

        private void saveAllArchiveNames()
        {
            var str = string.Join("&", allPlayerArchvieNames.ToArray());
            PlayerPrefs.SetString("archiveNames", str);
        }

        private void getAllArchiveNames()
        {
            var str = PlayerPrefs.GetString("archiveNames");

            // Splitting an empty string would give one blank entry, so a first run with no stored
            // index leaves the list empty instead.
            if (str != string.Empty)
            {
                var strs = str.Split('&');
                foreach (var s in strs)
                {
                    allPlayerArchvieNames.Add(s);
                }
            }
        }

        #endregion

        #region 检测是否还有存档

        public bool hasAnyArchive()
        {
            return allPlayerArchvieNames.Count > 0;
        }

        #endregion
    }
}
