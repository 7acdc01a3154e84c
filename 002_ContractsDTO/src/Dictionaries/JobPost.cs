/*
 * Long-backed job posts with sparse explicit values; a member without a value takes the previous
 * one plus one, e.g. Feldsher 48, Nurse 49, DieticNurse 90. No member is 0, so default(JobPost)
 * has no name.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Должность", "")]
    public enum JobPost : long
    {
        Director = 1,
        Zaveduyushiy = 2,
        ZamDirector = 3,
        Teacher = 10,
        Logoped = 14,
        PedagogPsycholog = 27,
        Doctor = 47,
        Feldsher,
        Nurse,
        ZamDirectorAhch = 85,
        ElderNurse = 89,
        DieticNurse,
        DoctorPsychiatr = 92,
        DoctorPediatr = 94,
        DoctorNevrolog,
        MassageNurse = 105,
        JuniorNurse,
        DoctorStomatolog = 127,
        ZamDirectorBez = 138,
    }
}
