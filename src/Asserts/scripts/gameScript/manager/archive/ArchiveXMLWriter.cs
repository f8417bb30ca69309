/*
 * Turns an archive into an XML string by handing it to Converter.beanConvertToXML; ArchiveManager
 * uses it when saving.
 */
using System;
using Asserts.scripts.RenteTec.util;
using UnityEngine;

namespace Asserts.scripts.gameScript.manager.archive
{
    public class ArchiveXMLWriter : DefaultNamespace.BaseArchiveWriter
    {
        public ArchiveXMLWriter()
        {
        }

        public override string writeToString<T>(T archive)
        {
            return Converter.beanConvertToXML(archive);
        }
    }
}
