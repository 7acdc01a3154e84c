/*
 * Full and short names of a new organization.
 */
using System;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoNewOu
    {
        public string OuName { get; set; }

        public string OuShortName { get; set; }
    }
}
