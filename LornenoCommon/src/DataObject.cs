using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data.SqlTypes;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace Lorneno.Common
{
    /// <summary>
    /// DataObject.cs
    /// Summary:This object represents a data entry in the database. 
    /// Subclasses have attribuets of type PropertyMap and PrimaryKey to indicate 
    /// the correspondance of the class format with the table format.
    /// A primary key is required in every table in the lorneno framework. If it is not
    /// a proper primary key, an attribute should be set to allow for updates.
    /// </summary>
    [Serializable]
    public abstract class DataObject :MarshalByRefObject
	{
        #region Constructors,Destructors & Class Variables

        /// <summary>
        /// Static caches shared by all subclasses and keyed by Type.Name, so two types with the
        /// same name in different namespaces share entries. Hashtable is not synchronized for
        /// concurrent writers.
        /// </summary>
        private static Hashtable htCustomAttributes = new Hashtable();
        private static Hashtable htMappedProperties = new Hashtable();

        /// <summary>
        /// Default Constructor.
        /// </summary>
        protected DataObject()
        {
        }


        #endregion

        #region Public Methods & Functions

        public static string GetPropertyMappedName(Type objType, PropertyInfo objPropertyInfo)
        {
            //Mapped names are cached per type and property name
            //since reflection on custom attributes is slow.

            string strMappedName = null;

            string tyObjectName = objType.Name;
            string strPropertyName = objPropertyInfo.Name;
            // The per-type dictionary is created on first use, so later lookups skip reflection.
            if (!htCustomAttributes.ContainsKey(tyObjectName))
            {
                htCustomAttributes[tyObjectName] = new StringDictionary();
            }
            StringDictionary sdObjectAttribs = htCustomAttributes[tyObjectName] as StringDictionary;
            if (sdObjectAttribs.ContainsKey(strPropertyName))
            {
                strMappedName = sdObjectAttribs[strPropertyName];
            }
            else
            {
                // Only the first PropertyMapAttribute counts. A property without one caches null,
                // so repeated misses also skip reflection.
                object[] attribs = objPropertyInfo.GetCustomAttributes(typeof(PropertyMapAttribute), true);
                if (0 < attribs.Length)
                {
                    strMappedName = ((PropertyMapAttribute)attribs[0]).MappedName;
                }
                // StringDictionary keys are case-insensitive, so properties differing only by case
                // share one cache entry, and Add throws on the second one.
                sdObjectAttribs.Add(strPropertyName, strMappedName);
            }
            return strMappedName;
        }

        public PropertyInfo GetPropertyInfo(Type objType, string strMappedPropertyName)
        {
            //Searches for the correct property information for a given mapped name.
            //uses custom attributes to enable backup.
            //Workflow/
            //Hash test on typename as key.
            //cast it to a hashtable. test for hash on property as key.
            //if found, return property from cached propertyinfo
            //else continue else
            //get new array of type
            //for all properties in this available array, test for attribute
            //if so; if searched property is Name
            //return
            //loop ends
            //cache it
            //return nothing

            PropertyInfo pi = null;

            string tyObjectName = objType.Name;

            // Cache lookup is keyed by type name, then by mapped name; misses are cached as null
            // too.
            if (!htMappedProperties.ContainsKey(tyObjectName))
            {
                htMappedProperties.Add(tyObjectName, new Hashtable());
            }

            Hashtable htMappedPropertyMapping = htMappedProperties[tyObjectName] as Hashtable;

            if (htMappedPropertyMapping.ContainsKey(strMappedPropertyName))
            {
                pi = htMappedPropertyMapping[strMappedPropertyName] as PropertyInfo;
            }
            else
            {
                PropertyInfo[] properties = objType.GetProperties();
                int i = 0;
                int iPropertyCount = properties.Length;
                while (i < iPropertyCount)
                {
                    object[] attribs = properties[i].GetCustomAttributes(typeof(PropertyMapAttribute), true);

                    if (0 < attribs.Length)
                    {
                        // Stops at the first property whose first PropertyMapAttribute matches;
                        // later duplicates of the same mapped name are never returned.
                        if (strMappedPropertyName == ((PropertyMapAttribute)attribs[0]).MappedName)
                        {
                            pi = properties[i];
                            break;
                        }
                    }
                    i++;
                }
                htMappedPropertyMapping.Add(strMappedPropertyName, pi);
            }
            return pi;
        }

        public object GetValue(string PropertyName)
        {
            // The mapped name is tried first and the plain property name is the fallback, so a
            // mapped name that equals another property's name wins. If neither exists, GetProperty
            // returns null and the call throws.
            PropertyInfo pi = this.GetPropertyInfo(this.GetType(), PropertyName);
            if (pi == null)
            {
                return this.GetType().GetProperty(PropertyName).GetValue(this, null);
            }
            else
            {
                return pi.GetValue(this, null);
            }
        }
        public void SetValue(string PropertyName, object Value)
        {
            PropertyInfo pi = this.GetPropertyInfo(this.GetType(), PropertyName);
            if (pi == null)
            {
                pi = this.GetType().GetProperty(PropertyName);
            }
            if (pi != null &&
                (pi.CanWrite))
            {
                // Enums are parsed from text, case-insensitive; null and DBNull values are
                // skipped.
                if (pi.PropertyType.BaseType == typeof(System.Enum) && Value != DBNull.Value && Value != null)
                {
                    pi.SetValue(this, Enum.Parse(pi.PropertyType, Value.ToString(), true), null);
                }
                else if (Value != DBNull.Value &&
                    Value != null)
                {
                    // A TimeZone column holds binary-serialized bytes; the binder limits which
                    // types may be created while they are read back.
                    if (pi.PropertyType == typeof(TimeZone))
                    {
                        //Construct Time Zone Info...
                        BinaryFormatter binF = new BinaryFormatter();
                        binF.Binder = new TimeZoneBinder();
                        System.IO.MemoryStream format = new System.IO.MemoryStream();
                        binF.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                        format.Write((byte[])Value, 0, ((byte[])Value).Length);
                        // The stream must be rewound after writing, or Deserialize would start at
                        // the end.
                        format.Position = 0;
                        TimeZone timeZone = (TimeZone)binF.Deserialize(format);
                        binF = null;
                        format.Close();
                        pi.SetValue(this, timeZone, null);
                    }
                    else if (pi.PropertyType != Value.GetType())
                    {
                        object _value = Convert.ChangeType(Value, pi.PropertyType);
                        pi.SetValue(this, _value, null);
                    }
                    else
                    {
                        pi.SetValue(this, Value, null);
                    }
                }
            }
        }
        /// <summary>
        /// Generates a name datapair (ordered list with int indexor) if there are no
        /// custom attributes associated  with the object. Associates the name of the 
        /// field in the database with its value from the object.This is usefull 
        /// mainly for database table column editing (insertion, updates) since all 
        /// the field names are in the name part of the pair and all the values are in
        /// the value field of the pair. Also GetMappedData, it does the same thing,
        /// but uses the mapped names and not the pure names from the object itself.
        /// </summary>
        /// <returns>NameObjectPair made up of all the data in the object with
        /// variable names being the name parts of the pair and the actual variable 
        /// values being the object part of the pair.</returns>
        public NameObjectPair GetData()
        {
            // Each property contributes exactly one pair, under its mapped name if one exists,
            // otherwise under its own name.
            PropertyInfo[] pi = this.GetType().GetProperties();
            NameObjectPair objNOP = new NameObjectPair();
            int iPropertyCount = pi.Length;
            int i = 0;
            while (i < iPropertyCount)
            {
                string strMappingValue = GetPropertyMappedName(this.GetType(), pi[i]);
                if (strMappingValue != null)
                    objNOP.Add(strMappingValue, pi[i].GetValue(this, null));
                else
                    objNOP.Add(pi[i].Name, pi[i].GetValue(this, null));
                i++;
            }
            return objNOP;
        }
        /// <summary>
        /// Gets the data that has been tagged with the [Propertymap] attribute.
        /// Used to get only specific data fields.
        /// </summary>
        /// <returns>A name-value pair collection made up of only
        /// the variable names and values for specific fields.</returns>
        public NameObjectPair GetMappedData()
        {
            // Unmapped properties are left out, so this is the subset of GetData used for column
            // editing.
            PropertyInfo[] pi = this.GetType().GetProperties();
            NameObjectPair objNOP = new NameObjectPair();
            for (int i = 0, iPropertyCount = pi.Length; i < iPropertyCount; i++)
            {
                string mappedName = GetPropertyMappedName(this.GetType(), pi[i]);
                if (mappedName != null)
                    objNOP.Add(mappedName, pi[i].GetValue(this, null));
            }
            return objNOP;
        }

        /// <summary>
        /// Sets the data of a given object to the incoming data as
        /// is defined by the property map decorations.
        /// </summary>
        /// <param name="objNOP">
        /// Name-Value pair of name of property and property value.
        /// </param>
        public void SetData(NameObjectPair objNOP)
        {
            string strMappedName = string.Empty;
            PropertyInfo[] pi = this.GetType().GetProperties();
            for (int i = 0, iPropertyCount = pi.Length; i < iPropertyCount; i++)
            {
                if (pi[i].CanWrite)
                {
                    strMappedName = GetPropertyMappedName(this.GetType(), pi[i]);
                    // An empty mapped name is treated like no mapping and falls to the plain-name
                    // branch below.
                    if ((strMappedName != null) && (strMappedName != string.Empty))
                    {
                        // The same conversion rules as SetValue apply: enums parsed as text, null
                        // and DBNull skipped.
                        if (pi[i].PropertyType.BaseType == typeof(System.Enum) && objNOP[strMappedName] != DBNull.Value && objNOP[strMappedName] != null)
                        {
                            pi[i].SetValue(this, Enum.Parse(pi[i].PropertyType, objNOP[strMappedName].ToString(), true), null);
                        }
                        else if (objNOP[strMappedName] != DBNull.Value && objNOP[strMappedName] != null)
                        {
                            // TimeZone bytes are only deserialized when the incoming value's type
                            // differs from TimeZone; a value that is already a TimeZone is
                            // assigned directly.
                            if (pi[i].PropertyType != objNOP[strMappedName].GetType())
                            {
                                if (pi[i].PropertyType == typeof(TimeZone))
                                {
                                    //Construct Time Zone Info...
                                    BinaryFormatter binF = new BinaryFormatter();
                                    binF.Binder = new TimeZoneBinder();
                                    System.IO.MemoryStream format = new System.IO.MemoryStream();
                                    binF.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                                    format.Write((byte[])objNOP[strMappedName], 0, ((byte[])objNOP[strMappedName]).Length);
                                    format.Position = 0;
                                    TimeZone timeZone = (TimeZone)binF.Deserialize(format);
                                    binF = null;
                                    format.Close();
                                    pi[i].SetValue(this, timeZone, null);
                                }
                                else
                                {
                                    object _value = Convert.ChangeType(objNOP[strMappedName], pi[i].PropertyType);
                                    pi[i].SetValue(this, _value, null);
                                }
                            }
                            else
                                pi[i].SetValue(this, objNOP[strMappedName], null);
                        }
                    }
                    else
                        SetValue(pi[i].Name, objNOP[pi[i].Name]);
                }
            }
        }

        /// <summary>
        /// Gets the mapped name corresponding to the PropertyInfo.
        /// </summary>
        /// <param name="pi">PropertyInfo (System.Reflection) type</param>
        /// <returns>Mapped File Column Name</returns>
        public string GetMappedName(PropertyInfo pi)
        {
            // Unlike GetPropertyMappedName, this reads the attribute every call and uses no cache.
            string PropertyName = pi.Name;
            object[] attribs = pi.GetCustomAttributes(typeof(PropertyMapAttribute), true);

            if (0 < attribs.Length)
            {
                PropertyName = ((PropertyMapAttribute)attribs[0]).MappedName;
                return PropertyName;
            }
            return null;
        }
        /// <summary>
        /// Gets the mapped property corrsponding to a mapped name.
        /// </summary>
        /// <param name="MappedName">Mapped File Column Name</param>
        /// <returns>PropertyInfo (System.Reflection) type</returns>
        public PropertyInfo GetMappedProperty(string MappedName)
        {
            PropertyInfo[] pi = this.GetType().GetProperties();
            for (int i = 0, iPropertyCount = pi.Length; i < iPropertyCount; i++)
            {
                object[] attribs = pi[i].GetCustomAttributes(typeof(PropertyMapAttribute), true);

                if (0 < attribs.Length)
                {
                    if (MappedName == ((PropertyMapAttribute)attribs[0]).MappedName)
                    {
                        return pi[i];
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Gets the mapped column name corresponding to a property name.
        /// </summary>
        /// <param name="strPropertyName">A column/member/property name on the object.</param>
        /// <returns>The mapped file column name.</returns>
        public string GetMappedName(string strPropertyName)
        {
            PropertyInfo[] pi = this.GetType().GetProperties();

            for (int i = 0, iPropertyCount = pi.Length; i < iPropertyCount; i++)
            {
                if (pi[i].Name == strPropertyName)
                {
                    object[] attribs = pi[i].GetCustomAttributes(typeof(PropertyMapAttribute), true);

                    if (0 < attribs.Length)
                    {
                        return ((PropertyMapAttribute)attribs[0]).MappedName;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Gets the primary key (and hence table name) as mapped in the object custom atributes.
        /// </summary>
        /// <param name="MappedName">
        /// A string containing the mapped name of the primary key.
        /// </param>
        /// <returns>System.Reflection.PropertyInfo, used to Get/Set PrimaryKey Value.</returns>
        public PropertyInfo GetPrimaryKey(string MappedName)
        {
            PropertyInfo[] pi = this.GetType().GetProperties();
            for (int i = 0, iPropertyCount = pi.Length; i < iPropertyCount; i++)
            {
                // Only PropertyMapAttribute instances are fetched, so a PrimaryKeyAttribute is
                // found only if it derives from PropertyMapAttribute. The MappedName argument is
                // not used; the first such property wins.
                object[] attribs = pi[i].GetCustomAttributes(typeof(PropertyMapAttribute), true);

                for (int j = 0, iAttributeCount = attribs.Length; j < iAttributeCount; j++)
                {
                    if (attribs[j] is PrimaryKeyAttribute)
                    {
                        return pi[i];
                    }
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Restricts deserialization of stored time zone data to the types it consists of.
        /// </summary>
        private sealed class TimeZoneBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Any type outside TimeZone subclasses, Hashtable and DaylightTime, or a name that
                // cannot be resolved, ends deserialization with an exception.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null &&
                    (typeof(TimeZone).IsAssignableFrom(type) ||
                     type == typeof(Hashtable) ||
                     type == typeof(System.Globalization.DaylightTime)))
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in time zone data: " + typeName);
            }
        }
    }
}
