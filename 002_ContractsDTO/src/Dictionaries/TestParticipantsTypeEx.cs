/*
 * Expands a test-participants category into the school classes it covers, and declares the
 * enum-keyed dictionary item for that category. Single-class values map to one class each. The
 * Step values cover ranges: classes 1 to 4, 5 to 9 and 10 to 12. The two graduate values yield a
 * pair each. Ranges can overlap: class 9 appears under both StepSecond and GraduateBasicSchool.
 */
using System;
using System.Collections.Generic;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    public static class TestParticipantsTypeExtensions
    {
        /// <summary>
        /// The method is lazy, so callers that need a list must materialize it. Classes are yielded
        /// in ascending order. For example, StepSecond yields 5, 6, 7, 8 and 9, and
        /// GraduateFullSchool yields 11 and 12.
        /// </summary>
        public static IEnumerable<ClassType> ClassTypes(this TestParticipantsType participantsType)
        {
            switch (participantsType)
            {
                case TestParticipantsType.Class1:
                    yield return ClassType._1;
                    break;
                case TestParticipantsType.Class2:
                    yield return ClassType._2;
                    break;
                case TestParticipantsType.Class3:
                    yield return ClassType._3;
                    break;
                case TestParticipantsType.Class4:
                    yield return ClassType._4;
                    break;
                case TestParticipantsType.Class5:
                    yield return ClassType._5;
                    break;
                case TestParticipantsType.Class6:
                    yield return ClassType._6;
                    break;
                case TestParticipantsType.Class7:
                    yield return ClassType._7;
                    break;
                case TestParticipantsType.Class8:
                    yield return ClassType._8;
                    break;
                case TestParticipantsType.Class9:
                    yield return ClassType._9;
                    break;
                case TestParticipantsType.Class10:
                    yield return ClassType._10;
                    break;
                case TestParticipantsType.Class11:
                    yield return ClassType._11;
                    break;
                case TestParticipantsType.Class12:
                    yield return ClassType._12;
                    break;
                case TestParticipantsType.StepFirst:
                    yield return ClassType._1;
                    yield return ClassType._2;
                    yield return ClassType._3;
                    yield return ClassType._4;
                    break;
                case TestParticipantsType.StepSecond:
                    yield return ClassType._5;
                    yield return ClassType._6;
                    yield return ClassType._7;
                    yield return ClassType._8;
                    yield return ClassType._9;
                    break;
                case TestParticipantsType.StepThird:
                    yield return ClassType._10;
                    yield return ClassType._11;
                    yield return ClassType._12;
                    break;
                case TestParticipantsType.GraduateBasicSchool:
                    yield return ClassType._9;
                    yield return ClassType._10;
                    break;
                case TestParticipantsType.GraduateFullSchool:
                    yield return ClassType._11;
                    yield return ClassType._12;
                    break;
                // Because this is an iterator, the ArgumentOutOfRangeException for an unknown
                // value only surfaces once enumeration begins, not at the call.
                default:
                    throw new ArgumentOutOfRangeException("participantsType");
            }
        }
    }

    /// <summary>
    /// Dictionary item keyed by TestParticipantsType, with a parameterless constructor only.
    /// </summary>
    [Serializable]
    [RussianNames("Тип классов, участников тестирования")]
    public class TestParticipantsTypeEx : BaseDtoEnumDictionaryItem<TestParticipantsType>
    {
        public TestParticipantsTypeEx()
        {
        }
    }
}
