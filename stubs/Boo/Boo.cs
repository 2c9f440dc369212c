// Stand-in for the Boo and UnityScript runtimes that scripts first written in UnityScript call:
// Boo.Lang.Runtime.RuntimeServices, Boo.Lang.Hash and UnityScript.Lang.Array.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {

        private static bool IsNumber(object o) =>
            o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint || o is long || o is ulong ||
            o is float || o is double || o is decimal;

        /// <summary>Same reference, or numbers of equal value after promotion, or Equals.</summary>
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (ReferenceEquals(lhs, rhs)) return true;
            if (lhs == null || rhs == null) return false;
            if (IsNumber(lhs) && IsNumber(rhs))
                return Convert.ToDecimal(lhs) == Convert.ToDecimal(rhs);
            return lhs.Equals(rhs);
        }

        public static int UnboxInt32(object value)
        {
            if (value is int i) return i;
            if (IsNumber(value)) return Convert.ToInt32(value);
            throw new InvalidCastException();
        }

        public static float UnboxSingle(object value)
        {
            if (value is float f) return f;
            if (IsNumber(value)) return Convert.ToSingle(value);
            throw new InvalidCastException();
        }

        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value)) return value;
            if (IsNumber(value) && toType.IsPrimitive) return Convert.ChangeType(value, toType);
            foreach (var m in value.GetType().GetMethods())
                if ((m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == toType)
                    return m.Invoke(null, new[] { value });
            return value;
        }
    }
}

namespace Boo.Lang
{
    public class Hash : Hashtable { }
}

namespace UnityScript.Lang
{
    /// <summary>A growing array: writing past the end pads with null.</summary>
    public class Array : CollectionBase
    {
        public Array() { }
        public Array(params object[] items) { InnerList.AddRange(items); }

        /// <summary>
        /// Here length is read-only, unlike UnityScript's Array, where assigning length resizes the
        /// array.
        /// </summary>
        public int length => Count;

        public object this[int index]
        {
            get => InnerList[index];
            set
            {
                while (InnerList.Count <= index) InnerList.Add(null);
                InnerList[index] = value;
            }
        }

        public int Push(object value) => InnerList.Add(value) + 1;
        public string Join(string separator)
        {
            var parts = new string[Count];
            for (int i = 0; i < Count; i++) parts[i] = InnerList[i]?.ToString();
            return string.Join(separator, parts);
        }
        public void Reverse() => InnerList.Reverse();
    }
}
