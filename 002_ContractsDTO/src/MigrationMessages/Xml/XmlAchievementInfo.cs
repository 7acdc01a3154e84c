/*
 * Carries a list of achievements as an XML info object.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.MigrationMessages.Xml
{
	[Serializable]
	public class XmlAchievementInfo : XmlClassInfo
	{
		public List<XmlAchievement> Achievements { get; set; }
	}
}
