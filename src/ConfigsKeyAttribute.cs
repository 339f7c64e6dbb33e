/*
 * Marks a member with a configuration key name. The key is trimmed unless it is null or empty;
 * those are stored as given.
 */
using System;

namespace ObriRa.Common
{
    public class ConfigsKeyAttribute : Attribute
    {
        public ConfigsKeyAttribute(string key)
        {
            if (key != "" && key != null)
            {
                key = key.Trim();
            }

            Key = key;
        }
        public string Key { get; private set; }
    }
}
