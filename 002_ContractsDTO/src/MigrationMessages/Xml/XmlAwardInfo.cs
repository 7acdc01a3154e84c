/*
 * Extends XmlClassInfo with the list of awards it carries.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.MigrationMessages.Xml
{
    [Serializable]
    public class XmlAwardInfo : XmlClassInfo
    {
        public List<XmlAward> Awards { get; set; }
    }
}
