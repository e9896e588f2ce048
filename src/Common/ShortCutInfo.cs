/*
 * Serializable pair of strings, Key and KeyValue, that the settings manager saves and loads as a
 * list under the shortcuts setting; the parameterless constructor chains to the other with two
 * empty strings.
 */
using System;

namespace MelvoDor.Common
{
    [Serializable]
    public class ShortCutInfo
    {
        private string key;
        private string keyValue;

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public string KeyValue
        {
            get { return keyValue; }
            set { keyValue = value; }
        }

        public ShortCutInfo()
            : this(String.Empty, String.Empty)
        {
        }

        public ShortCutInfo(string key, string keyValue)
        {
            this.Key = key;
            this.KeyValue = keyValue;
        }
    }
}
