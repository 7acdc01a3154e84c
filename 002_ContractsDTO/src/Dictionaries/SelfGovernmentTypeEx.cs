/*
 * Dictionary item keyed by SelfGovernmentType that also carries two free-text names for a form of
 * control and an organ of control.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Тип класса - самоуправления", "")]
    public class SelfGovernmentTypeEx : BaseDtoEnumDictionaryItem<SelfGovernmentType>
    {
        /// <summary>
        /// Neither keyed constructor sets these two fields, so they stay null until the ControlForm
        /// and ControlOrgan setters assign them.
        /// </summary>
        private string controlForm;
        private string controlOrgan;

        [RussianNames("имя типа формы управления", "")]
        public virtual string ControlForm
        {
            get
            {
                return controlForm;
            }
            set
            {
                controlForm = value;
            }
        }

        [RussianNames("имя типа органа управления", "")]
        public virtual string ControlOrgan
        {
            get
            {
                return controlOrgan;
            }
            set
            {
                controlOrgan = value;
            }
        }

        public SelfGovernmentTypeEx()
        {
        }

        public SelfGovernmentTypeEx(SelfGovernmentType key, string text)
            : base(key, text)
        {
        }
    }
}
