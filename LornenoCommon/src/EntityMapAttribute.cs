using System;

namespace Lorneno.Common
{
    /// <summary>
    /// Maps the entity name from the table where runtime data is inserted.
    /// </summary>
    public class EntityMapAttribute: Attribute
    {   
        /// <summary>
        /// The name comes from the constructor and is read-only afterwards. It is empty only if the
        /// constructor received empty.
        /// </summary>
        public string MappedName
        {
            get { return _MappedName; }
        }
        private string _MappedName = string.Empty;
        public EntityMapAttribute(string MappedName)
        {
            _MappedName = MappedName;  
        }
                
    }   
}
