namespace Contracts.DTO.StudersPad
{
    public enum StudentType
    {
        /// <summary>
        /// Implicit values: InOu is 0 and ClassType0 to ClassType12 are 1 to 13, so inserting a
        /// member shifts every later number.
        /// </summary>
        InOu,
        ClassType0,
        ClassType1,
        ClassType2,
        ClassType3,
        ClassType4,
        ClassType5,
        ClassType6,
        ClassType7,
        ClassType8,
        ClassType9,
        ClassType10,
        ClassType11,
        ClassType12,
        Externat,
        FamilyStudy,
        IndividualStudy,
        NoOu,
        Graduate9,
        Graduate11,
        /// <summary>
        /// A list of students picked by hand rather than by a kind.
        /// </summary>
        NotChecked
    }
}
