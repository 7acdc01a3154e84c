/*
 * Carries one contact entry: a resource text, a description, and its ContactType and
 * ContactLocationType entries. The full constructor sets Id along with all four. The parameterless
 * one leaves them at their defaults.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoContact : DtoIdentified
    {
        public DtoContact(long id, string contactResource, string description, ContactType contactType, ContactLocationType contactLocationType)
        {
            Id = id;
            ContactResource = contactResource;
            Description = description;
            ContactType = contactType;
            ContactLocationType = contactLocationType;
        }

        public DtoContact()
        {
        }

        public string ContactResource { get; set; }

        public string Description { get; set; }

        public ContactType ContactType { get; set; }

        public ContactLocationType ContactLocationType { get; set; }
    }
}
