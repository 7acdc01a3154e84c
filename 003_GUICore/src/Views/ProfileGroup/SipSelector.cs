/*
 * Declares a Selector control for DtoStudentInProfile objects, used by the profile group editor.
 */
using GUI.Core.Controls;
using Contracts.DTO.Profile;

namespace GUI.Core.Views.ProfileGroup
{
    public class SipSelector : Selector<DtoStudentInProfile>
    {
        public SipSelector()
        {
        }
    }
}
