/*
 * Bus record that adds no members of its own to DtoIdentified.
 */
namespace Contracts.DTO.SchoolBus
{
    using System;

    [Serializable]
    public class DtoSchoolBus : DtoIdentified
    {
    }
}
