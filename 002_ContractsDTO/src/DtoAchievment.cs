/*
 * Carries one achievement record: a date, a subject text, three dictionary-typed classifiers and a
 * ReadOnly flag. The constructors chain toward the id-taking one, which sets Id first. Each outer
 * constructor then fills in its own fields.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoAchievment : DtoIdentified
    {
        private DateTime? actionDate;
        private string subject;
        private AchievementLevelType levelType;
        private AchievementResultType resultType;
        private ActionType actionType;

        /// <summary>
        /// Delegates to the single-argument constructor so that Id is assigned before the fields
        /// below.
        /// </summary>
        public DtoAchievment(long id, DateTime? actionDate, string subject, AchievementLevelType levelType, 
            AchievementResultType resultType, ActionType actionType) : this(id)
        {
            this.actionDate = actionDate;
            this.subject = subject;
            this.levelType = levelType;
            this.resultType = resultType;
            this.actionType = actionType;
        }

        /// <summary>
        /// Records built without an id get -1 as their Id, through the constructor above.
        /// </summary>
        public DtoAchievment(DateTime? actionDate, string subject, AchievementLevelType levelType, 
            AchievementResultType resultType, ActionType actionType) : this(-1, actionDate, subject, levelType, resultType, actionType)
        {
        }

        /// <summary>
        /// This is the only constructor that sets readOnly. Because the field is readonly, every
        /// other construction leaves it false, and nothing can change it afterwards.
        /// </summary>
        public DtoAchievment(DateTime? actionDate, string subject, AchievementLevelType levelType,
            AchievementResultType resultType, ActionType actionType, bool readOnly) 
            : this(actionDate, subject, levelType, resultType, actionType)
        {
            this.readOnly = readOnly;
        }

        /// <summary>
        /// Leaves Id at whatever the base class initialises it to, and every field at its default.
        /// </summary>
        public DtoAchievment()
        {
        }

        public DtoAchievment(long id)
        {
            Id = id;
        }

        private readonly bool readOnly;
        /// <summary>
        /// признак возможности редактирования записей
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
        }

        public DateTime? ActionDate
        {
            get { return actionDate; }
            set { actionDate = value; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public AchievementLevelType LevelType
        {
            get { return levelType; }
            set { levelType = value; }
        }

        public AchievementResultType ResultType
        {
            get { return resultType; }
            set { resultType = value; }
        }

        public ActionType ActionType
        {
            get { return actionType; }
            set { actionType = value; }
        }
    }
}
