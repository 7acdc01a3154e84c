/*
 * Decides whether a node of one type may be placed under another: a Filial goes under any
 * non-Filial node, and an Ou goes only under an Ou.
 */
namespace Contracts.DTO.FilialHierarchy
{
    public static class OuFilialHierarchyTypeExtensions
    {
        public static bool CanAccept(this OuFilialHierarchyType receiverType, OuFilialHierarchyType type)
        {
            // For example, Ou receiving Filial gives true, while Filial receiving Filial or Ou
            // gives false.
            return (type == OuFilialHierarchyType.Filial && receiverType != OuFilialHierarchyType.Filial)
                || (type == OuFilialHierarchyType.Ou && receiverType == OuFilialHierarchyType.Ou);
        }
    }
}
