/*
 * Parses an XML string into an archive object of the requested type.
 */
using System;
using Asserts.scripts.RenteTec.util;
using UnityEngine;

namespace Asserts.scripts.gameScript.manager.archive
{
    public class ArchiveXMLReader : DefaultNamespace.BaseArchiveReader
    {
        public ArchiveXMLReader()
        {
        }

        public override T readAsBean<T>(string data)
        {
            // Any parse exception is logged and replaced by a new T with default fields, so
            // callers never see the error.
            try
            {
                return Converter.xmlConvertToBean<T>(data);
            }
            catch (Exception e)
            {
                Debug.Log("解析失败");
                return new T();
            }
        }
    }
}
