/*
 * View for building a profile group. The presenter pushes profile and class-type choices and all
 * candidate students, then reads back the chosen profile, the nullable class type, the group name
 * and SelectedStudents.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Profile;
using GUI.Core.Documents;

namespace GUI.Core.Views.ProfileGroup
{
    public interface IEditProfileGroupView
    {
        ClassProfileType Profile { get; set; }
        IList<ClassProfileType> Profiles { set; }

        ClassType? ClassType { get; set; }
        IList<ClassTypeEx> ClassTypes { set; }

        IList<DtoStudentInProfile> AllStudents { set; }
        IList<DtoStudentInProfile> SelectedStudents { get; set; }
        string GroupName { get; set; }
        /// <summary>
        /// Write-only switch; ClassTypeChanged is a plain Action with no sender or arguments.
        /// </summary>
        bool AllowEditClassType { set; }

        event Action ClassTypeChanged;
    }
}
