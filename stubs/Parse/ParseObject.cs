// Stand-in for the Parse client: what the scripts call, answered by the in-memory CloudServer.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Parse
{
    public class ParseObject
    {
        readonly Dictionary<string, object> fields;

        public ParseObject(Dictionary<string, object> fields)
        {
            this.fields = fields;
        }

        /// <summary>Numbers come as long or double, as from JSON; they are converted to T.</summary>
        public T Get<T>(string key)
        {
            object value = fields[key];
            return value is T t ? t : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
