/*
 * Provides an event payload that carries a Person, plus serializable name-to-prefab mappings with
 * an extension method that looks up a prefab by name.
 */
using System;
using System.Linq;

namespace OBDALIO.Unity.SDK
{
    
    public class PersonEventArgs
    {
        public readonly Person Person;
        
        public PersonEventArgs(Person person)
        {
            this.Person = person;
        }
    }
    
}

namespace OBDALIO.Unity.SDK
{
    [Serializable]
    public class CharacterMapping
    {
        public string Name;
        public AR51Character CharacterPrefab;
    }
    
    public static class CharacterMappingHelper
    {
        public static bool TryFind(this CharacterMapping[] characterMappings,string name, out AR51Character prefab)
        {
            // Null or empty names match nothing. Otherwise the first mapping with an exactly equal
            // name wins, and no match or a null prefab both return false.
            prefab = string.IsNullOrEmpty(name) ? null : characterMappings.FirstOrDefault((c => c.Name == name))?.CharacterPrefab;
            return prefab != null;
        }
    }
}
