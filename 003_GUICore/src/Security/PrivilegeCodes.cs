namespace GUI.Core.Privileges
{
    /// <summary>
    /// The privileges of the school class pad's actions.
    /// </summary>
    public static class PrivilegeCodes
    {
        public const Privilege ViewSchoolClasses = Privilege.SchoolClassView;
        public const Privilege ViewSchoolClassesList = Privilege.GetClassList;
        public const Privilege AddSchoolClass = Privilege.AddSchoolClass;
        public const Privilege DeleteSchoolClass = Privilege.RemoveSchoolClass;
        public const Privilege EditClassComplect = Privilege.AddSchoolClassComplect;
        public const Privilege DeleteClassComplect = Privilege.RemoveSchoolClassComplect;
        public const Privilege EditUkp = Privilege.AddUkp;
        public const Privilege DeleteUkp = Privilege.RemoveUkp;
        public const Privilege EditProfileGroup = Privilege.EditSchoolClassGroup;
        public const Privilege DeleteProfileGroup = Privilege.EditSchoolClassGroup;
    }
}

namespace GUI.Core
{
    /// <summary>
    /// The privileges of the pupil card's out-of-class activities: they belong to its awards tab.
    /// </summary>
    public static class LkartaPrivileges
    {
        public const Privilege ReadResidentOutClassActivity = Privilege.ViewPupilAwardsTab;
        public const Privilege ViewResidentOutClassActivity = Privilege.ViewAwardsTabInformationAboutPupil;
        public const Privilege WriteResidentOutClassActivity = Privilege.UseOfPupilAwardsTab;
        public const Privilege EditResidentOutClassActivity = Privilege.UseOfAwardsTabInformationAboutPupil;
    }

    /// <summary>
    /// The privilege of the migration (data exchange) actions.
    /// </summary>
    public static class ManageIxmenexRole
    {
        public const Privilege AccessGui = Privilege.Migration;
    }
}
