using System;
using System.Xml.Serialization;
using MelvoDor.BaseDefine;

namespace MelvoDor.Common
{
    /// <summary>
    /// Data Xml的序列化与反序列化的静态操作类
    /// </summary>
    public static class XMLSerializerLocal
    {
        // ShortCutList  class	 快捷方式记录的结构体
        public static Boolean ShortCutManagerListToXML(ShortCutList d)
        {
            // Always returns true, whatever list is passed in.
            return true;
        }

        // return value  class      快捷方式记录的结构体
        public static ShortCutList XMLToShortCutManager()
        {
            // Always returns null, so callers must handle a missing list.
            return null;
        }
    }
}
