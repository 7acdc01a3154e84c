/*
 * Pairs a class label with a minimum and a maximum class number, set through the constructor or
 * the properties.
 */
using System;

namespace Contracts.DTO.Reports.Movement
{
    [Serializable]
    public class ClassNumber
    {
        #region Properties

        private string text;

        private int minNumber;

        private int maxNumber;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public int MinNumber
        {
            get { return minNumber; }
            set { minNumber = value; }
        }

        public int MaxNumber
        {
            get { return maxNumber; }
            set { maxNumber = value; }
        }

        #endregion

        /// <summary>
        /// Stores the values as given. Nothing checks that minNumber is at most maxNumber, and
        /// there is no parameterless constructor.
        /// </summary>
        public ClassNumber(string text, int minNumber, int maxNumber)
        {
            this.text = text;
            this.minNumber = minNumber;
            this.maxNumber = maxNumber;
        }
    }
}
