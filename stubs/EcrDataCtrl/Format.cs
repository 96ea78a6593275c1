// Stand-in for the register library (EcrDataCtrl DLL): the containers of register files and
// tables, the value holders their fields use, and the XML form they are kept in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace EcrDataCtrl.Format
{
    public interface IRECORD { }

    public class BLOCK
    {
        public IRECORD[] Record = new IRECORD[0];
    }

    public class FILE
    {
        public byte fileNo;
        public BLOCK[] Block = new BLOCK[0];

        public void InsertRecord2(ushort index)
        {
            List<IRECORD> list = new List<IRECORD>(Block[0].Record);
            list.Insert(index, EcrDataCtrl.newRecord(fileNo));
            Block[0].Record = list.ToArray();
        }

        public void RemoveRecord2(ushort index)
        {
            List<IRECORD> list = new List<IRECORD>(Block[0].Record);
            list.RemoveAt(index);
            Block[0].Record = list.ToArray();
        }
    }

    public class TABLE
    {
        public byte tableNo;
        public object Data;
    }

    public class V_C<T>
    {
        public T Value;
    }

    public class V_C_P1 : V_C<byte> { }
    public class V_C_P2 : V_C<ushort> { }
    public class V_C_P4 : V_C<uint> { }
    public class V_C_P8 : V_C<ulong> { }
    public class V_C_enum<T> : V_C<T> where T : struct { }

    public class V_C_string : V_C<string>
    {
        public V_C_string() { Value = ""; }
    }

    public class V_C_bytes : V_C<byte[]>
    {
        public V_C_bytes() { Value = new byte[1]; }
    }

    // Writes any file or table as XML, one element per public field, and reads it back.
    internal static class XmlForm
    {
        internal static void Save(object obj, string path)
        {
            new XDocument(Write(obj.GetType().Name, obj, obj.GetType())).Save(path);
        }

        internal static T Load<T>(string path) where T : class
        {
            XElement root = XDocument.Load(path, LoadOptions.PreserveWhitespace).Root;
            if (root.Name != typeof(T).Name)
            {
                throw new FormatException(path + " holds no " + typeof(T).Name + ".");
            }
            return (T)Read(root, typeof(T));
        }

        // A value holder is written as its value alone.
        private static FieldInfo heldValue(Type t)
        {
            for (Type b = t; b != null; b = b.BaseType)
            {
                if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(V_C<>)) return t.GetField("Value");
            }
            return null;
        }

        private static XElement Write(string name, object value, Type declared)
        {
            XElement e = new XElement(name);
            if (value == null)
            {
                e.SetAttributeValue("null", 1);
                return e;
            }
            Type t = value.GetType();
            FieldInfo held = heldValue(t);
            if (held != null) return Write(name, held.GetValue(value), held.FieldType);
            if (t != declared)
            {
                e.SetAttributeValue("type", t.FullName);
            }
            if (t == typeof(string))
                e.Value = (string)value;
            else if (t == typeof(byte[]))
                e.Value = Convert.ToBase64String((byte[])value);
            else if (t.IsEnum)
                e.Value = Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture);
            else if (t.IsPrimitive)
                e.Value = Convert.ToString(value, CultureInfo.InvariantCulture);
            else if (t.IsArray)
                foreach (object item in (Array)value) e.Add(Write("item", item, t.GetElementType()));
            else
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
                    e.Add(Write(f.Name, f.GetValue(value), f.FieldType));
            return e;
        }

        private static object Read(XElement e, Type declared)
        {
            XAttribute type = e.Attribute("type");
            Type t = (type == null) ? declared : typeof(XmlForm).Assembly.GetType(type.Value, true);
            if (!declared.IsAssignableFrom(t)) throw new FormatException(t + " is no " + declared + ".");
            FieldInfo held = heldValue(t);
            if (held != null)
            {
                object holder = Activator.CreateInstance(t);
                held.SetValue(holder, Read(e, held.FieldType));
                return holder;
            }
            if (e.Attribute("null") != null) return null;
            if (t == typeof(string)) return e.Value;
            if (t == typeof(byte[])) return Convert.FromBase64String(e.Value);
            if (t.IsEnum) return Enum.ToObject(t, long.Parse(e.Value, CultureInfo.InvariantCulture));
            if (t.IsPrimitive) return Convert.ChangeType(e.Value, t, CultureInfo.InvariantCulture);
            List<XElement> items = e.Elements().ToList();
            if (t.IsArray)
            {
                Array a = Array.CreateInstance(t.GetElementType(), items.Count);
                for (int i = 0; i < items.Count; i++) a.SetValue(Read(items[i], t.GetElementType()), i);
                return a;
            }
            object obj = Activator.CreateInstance(t);
            foreach (XElement item in items)
            {
                FieldInfo f = t.GetField(item.Name.LocalName, BindingFlags.Public | BindingFlags.Instance);
                if (f == null) throw new FormatException(t + " has no field " + item.Name + ".");
                f.SetValue(obj, Read(item, f.FieldType));
            }
            return obj;
        }
    }
}
