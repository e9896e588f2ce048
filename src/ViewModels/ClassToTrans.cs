using System;
using System.Reflection;

namespace MelvoDor.ViewModels
{
    public static class ClassToTrans
    {
        /// <summary>
        /// Calls the object's private parameterless method of that name.
        /// </summary>
        public static object PrivateFunc(object obj, string name)
        {
            return obj.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(obj, null);
        }
    }
}
