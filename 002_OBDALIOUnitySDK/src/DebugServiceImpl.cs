/*
 * Turns the public instance fields of type bool, float, int or string on each object in Categories
 * into FieldMetadata records, and writes edited values back. Each record's category is the
 * object's runtime type name. SetField uses that name to find the object again, so if two objects
 * share a type name, only the first one is written to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBDALIO.Utilities;
using OBDALIO.Utilities.DataTransferObjects;

namespace OBDALIO.Unity.SDK
{
    internal class DebugServiceImpl
    {
        /// <summary>
        /// Starts empty, so GetAllFields returns an empty list until categories are assigned.
        /// </summary>
        public object[] Categories { get; set; } = new object[0];

        /// <summary>
        /// Only exact type matches count, so a double, long or enum field is skipped. GetBasicType
        /// needs a case for every entry here.
        /// </summary>
        private static readonly List<Type> supportedTypes = new List<Type>
        {
            typeof(Boolean),
            typeof(Single),
            typeof(Int32),
            typeof(String)
        };

        public IEnumerable<FieldMetadata> GetAllFields()
        {
            // ToList reads every field value now, because GetValue runs lazily inside the Select.
            return Categories
                .SelectMany(obj => GetFieldMetadata(obj)) // Call the desired method for each object and flatten the results
                .ToList();
        }

        public static IEnumerable<FieldMetadata> GetFieldMetadata(object obj)
        {
            // This is the runtime type, so public fields declared on derived classes are included.
            var objType = obj.GetType();

            var extracted = 
                objType.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)
                .Where(fieldInfo => supportedTypes.Contains(fieldInfo.FieldType))
                .Select(fieldInfo => (fieldInfo, val: fieldInfo.GetValue(obj)));
            
            // This is the short type name, without a namespace, which is what SetField compares
            // against.
            return extracted.Select(a => (a, category: objType.Name))
                .Select(a => new FieldMetadata(a.category, a.a.fieldInfo.Name, a.a.val, GetBasicType(a.a.fieldInfo.FieldType)));
        }
        
        private static FieldType GetBasicType(Type fieldType)
        {
            if (fieldType == typeof(Boolean))
            {
                return FieldType.Boolean;
            }
            else if (fieldType == typeof(Single))
            {
                return FieldType.Float;
            }
            else if (fieldType == typeof(Int32))
            {
                return FieldType.Int;
            }
            else if (fieldType == typeof(String))
            {
                return FieldType.String;
            }
            else
            {
                // GetFieldMetadata filters by supportedTypes first, so this is reached only if
                // that list and these cases disagree.
                throw new ArgumentException("Unsupported type in DebugServiceImpl.GetBasicType");
            }
        }

        public void SetField(FieldMetadata fieldMetadata)
        {
            // First throws InvalidOperationException when no category has a matching type name.
            var category = Categories.First(c => c.GetType().Name == fieldMetadata.Category);
            var fieldName = fieldMetadata.Name;
            
            // GetField returns null for an unknown name, which makes the next line throw. SetValue
            // throws if Value does not fit the field's type.
            var fieldInfo = category.GetType().GetField(fieldName);
            fieldInfo.SetValue(category, fieldMetadata.Value);
        }
    }
}
