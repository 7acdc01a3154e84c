/*
 * AllProperties, being 0, is the default; Test is -1, and the other two folders hold adjacent
 * large ids.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Категория характеристик МУО", "категория характеристик  МУО")]
    public enum MuoPropertyFolder : long
    {
        AllProperties = 0,
        Rik76Table4 = 127301765,
        D4 = 127301766,
        Test = -1,
    }
}
