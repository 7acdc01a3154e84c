/*
 * Extends XmlClassInfo with a list of physical-data records.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.MigrationMessages.Xml
{
    [Serializable]
    public class XmlPhysicalDataInfo : XmlClassInfo
    {
        public List<XmlPhysicalData> XmlPhysicalDatas { get; set; }
    }
}
