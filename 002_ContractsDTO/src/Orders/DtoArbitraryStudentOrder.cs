using System;

namespace Contracts.DTO.Orders
{
    /// <summary>
    /// Описывает приказ по ОУ об отчислении учащихся.
    /// </summary>
    [Serializable]
    public class DtoArbitraryStudentOrder : DtoStudentOrder, IDtoArbitraryOrder
    {
        /// <summary>
        /// Префикс с номером приказа, например, Приказ №38-уд от 10.09.2013.
        /// </summary>
        public string Prefix
        {
            get;
            set;
        }

        /// <summary>
        /// Заголовок приказа.
        /// </summary>
        public string Title
        {
            get;
            set;
        }

        /// <summary>
        /// RTF-текст приказа.
        /// </summary>
        public string RtfText
        {
            get;
            set;
        }

        /// <summary>
        /// Обычный текст приказа.
        /// </summary>
        public string Text
        {
            get;
            set;
        }
    }
}
