/*
 * Picker for a class type from a supplied list; ClassType is nullable, and ShowMessage shows text
 * to the user.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.SelectClassType
{
    public interface ISelectClassTypeView
    {
        IList<ClassTypeEx> ClassTypes { set; }
        ClassType? ClassType { get; set; }
        void ShowMessage(string message);
    }
}
