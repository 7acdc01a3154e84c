namespace Contracts.DTO.Dictionaries
{
    public static class MuoPropertyTypeDataTypeExtensions
    {
        /// <summary>
        /// The MUO data types are the first five OU data types, with the same numbers, so a value
        /// is checked by the OU rule of the same number.
        /// </summary>
        public static bool Validate(this MuoPropertyTypeDataType type, string val)
        {
            return ((OuPropertyTypeDataType)(int)type).Validate(val);
        }
    }
}
