/*
 * Serializable data carrier for a profile group. It holds the id from DtoIdentified, an optional
 * parent class, display text, a profile code, a count and the students in the group.
 */
namespace Contracts.DTO.Profile {
    using System;
    using System.Collections.Generic;
    using Dictionaries;

    [Serializable]
    public class DtoProfileGroup : DtoIdentified {
        public DtoProfileGroup() {
        }

        /// <summary>
        /// This constructor always sets ClassType. The parameterless one leaves ClassType null,
        /// Count at 0 and Students null.
        /// </summary>
        public DtoProfileGroup(long id, ClassType classType, string text, string profileType) : base(id) {
            ClassType = classType;
            Text = text;
            ProfileType = profileType;
        }

        /// <summary>
        /// ID класса родиетеля, для которых формируются группы
        /// </summary>
        public ClassType? ClassType { get; set; }

        /// <summary>
        /// Отображаемое имя
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Код профиля
        /// </summary>
        public string ProfileType { get; set; }

        public long Count { get; set; }

        public IList<DtoStudentInProfile> Students { get; set; }
    }
}
