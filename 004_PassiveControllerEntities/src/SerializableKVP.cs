/*
 * Key/value pair with settable properties and a parameterless constructor, which serializers such
 * as XmlSerializer need and KeyValuePair lacks. The other constructors copy from a KeyValuePair or
 * from separate values.
 */
using System;
using System.Collections.Generic;
using PassiveControllerEntities;

namespace PassiveControllerEntities 
{
    [Serializable()]
    public class SerializableKVP<K, V>
    {
        public K Key {get; set;}
        public V Value {get; set;}

        public SerializableKVP(KeyValuePair<K, V> kvp)
        {
            this.Key = kvp.Key;
            this.Value = kvp.Value;
        }
        public SerializableKVP()
        { }

        public SerializableKVP(K Key, V Value)
        {
            this.Key = Key;
            this.Value = Value;
        }
    }
}
