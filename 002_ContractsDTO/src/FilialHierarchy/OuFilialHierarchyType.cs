/*
 * Serializable and int-backed: Muo is 0, Ou is 1 and Filial is 2.
 */
using System;

namespace Contracts.DTO.FilialHierarchy
{
    [Serializable]
    public enum OuFilialHierarchyType
    {
        Muo = 0,
        Ou = 1,
        Filial = 2
    }
}
