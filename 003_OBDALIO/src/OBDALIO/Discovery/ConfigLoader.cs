/*
 * Keeps the shared Config instance and fills an object's public int and string fields from
 * environment variables whose names match the field names exactly.
 */
using System;
using System.Reflection;

namespace OBDALIO.Discovery
{
    public static class ConfigLoader
    {
        public static Config Instance = new Config();

        // assumes that the sub-object has it's fields names identical to all those in the environment variables
        public static void ReadObjectFieldsFromEnvVars(object obj)
        {
            foreach (FieldInfo f in obj.GetType().GetFields())
            {
                var val = Environment.GetEnvironmentVariable(f.Name);

                // Unset, empty or whitespace-only variables leave the field at its current value,
                // such as its default.
                if (string.IsNullOrWhiteSpace(val)) 
                    continue;

                if (f.FieldType == typeof(int))
                {
                    // int.Parse throws on non-numeric text, so a value such as "15x" stops the
                    // load.
                    f.SetValue(obj, int.Parse(val));
                }
                else if (f.FieldType == typeof(string))
                {
                    f.SetValue(obj, val);
                }
                else
                {
                    throw new ApplicationException($"Env var [{f.Name}] with value of [{val}] is not assignable to a field of type [{f.FieldType}]");
                }
            }
        }

        private static void Log(string s) => Console.WriteLine(s);

    }
}
