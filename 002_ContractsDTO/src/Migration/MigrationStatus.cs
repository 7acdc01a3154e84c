/*
 * Serializable statuses 0 to 2; Created is the default zero value.
 */
using System;

namespace Contracts.DTO.Migration
{
    [Serializable]
    public enum MigrationStatus
    {
        Created = 0,
        Accepted = 1,
        CreatedAndConfirmed = 2
    }
}
