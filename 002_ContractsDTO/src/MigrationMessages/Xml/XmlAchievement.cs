/*
 * Describes one achievement entry: its result, event, optional date, level and subject.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.MigrationMessages.Xml
{
	[Serializable]
	public class XmlAchievement
	{
		public AchievementResultType Result { get; set; }

		public ActionType Action { get; set; }

		public DateTime? ActionDate { get; set; }

		public AchievementLevelType Level { get; set; }

		public string Subject { get; set; }
	}
}
