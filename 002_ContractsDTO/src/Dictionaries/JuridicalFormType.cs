/*
 * Text dictionary item that also carries an Okopf code. It has no implicit string conversion, so
 * it is built through its constructors.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Организационно-правовая форма
    /// </summary>
    [Serializable, RussianNames("Организационно-правовая форма")]
    public class JuridicalFormType : BaseDtoDictionaryItem
    {
        /// <summary>
        /// Общероссийский классификатор организационно-правовых форм.
        /// </summary>
        public string Okopf { get; set; }

        /// <summary>
        /// Leaves Okopf null and the text empty.
        /// </summary>
        public JuridicalFormType() : base(string.Empty) { }

        /// <summary>
        /// The text goes to the base item and the code is stored in Okopf.
        /// </summary>
        public JuridicalFormType(string text, string okopf)
            : base(text)
        {
            Okopf = okopf;
        }
    }
}
