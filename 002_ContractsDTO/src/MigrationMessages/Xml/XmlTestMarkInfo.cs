/*
 * XML-serializable holder for a list of test marks, written and read through the base class
 * helpers.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.MigrationMessages.Xml
{
    [Serializable]
    public class XmlTestMarkInfo : XmlClassInfo
    {
        public List<XmlTestMark> Marks { get; set; }
    }

}
