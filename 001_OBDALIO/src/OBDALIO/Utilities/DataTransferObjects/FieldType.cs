/*
 * Tags a FieldMetadata value as boolean, float, integer or string.
 */
namespace OBDALIO.Utilities.DataTransferObjects
{
    public enum FieldType
    {
        Boolean,
        Float,
        Int,
        String
    };
}
