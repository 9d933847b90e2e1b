/*
 * Immutable record of a categorized, named value with its FieldType, set once in the constructor
 * and rendered by ToString as "Category.Name: Value (Type)".
 */
namespace OBDALIO.Utilities.DataTransferObjects
{
    public class FieldMetadata
    {
        public readonly string Category;

        public readonly string Name;

        public readonly object Value;

        public readonly FieldType Type;

        public FieldMetadata(string category, string fieldName, object value, FieldType fieldType)
        {
            Category = category;
            Name = fieldName;
            Value = value;
            Type = fieldType;
        }

        public override string ToString() => $"{Category}.{Name}: {Value} ({Type})";
    }
}
