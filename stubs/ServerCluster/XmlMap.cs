// Stand-in for the CRM server's database: maps the data types to XML and back by their properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace PELDEBEX.ServerCluster.Server
{
    /// <summary>
    /// Every property with a setter becomes a child element; null ones are left out, and lists
    /// hold one element per item. Custom field values keep their type in an attribute.
    /// </summary>
    internal static class XmlMap
    {
        public static T Copy<T>(T value) => value == null ? default(T) : (T)Read(Write("Copy", value), typeof(T));

        public static XElement Write(string name, object value)
        {
            if (value == null)
            {
                return null;
            }
            var element = new XElement(name);
            Type type = value.GetType();
            if (value is string || type.IsPrimitive || type.IsEnum || value is decimal || value is Guid)
            {
                element.Value = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            else if (value is DateTime date)
            {
                element.Value = XmlConvert.ToString(date, XmlDateTimeSerializationMode.RoundtripKind);
            }
            else if (value is byte[] bytes)
            {
                element.Value = Convert.ToBase64String(bytes);
            }
            else if (value is IDictionary<string, object> dictionary)
            {
                foreach (var pair in dictionary)
                {
                    XElement item = Write("Item", pair.Value) ?? new XElement("Item");
                    item.Add(new XAttribute("Key", pair.Key), pair.Value == null ? null : new XAttribute("Type", pair.Value.GetType().FullName));
                    element.Add(item);
                }
            }
            else if (value is IEnumerable list)
            {
                foreach (object item in list)
                {
                    element.Add(Write(item?.GetType().Name, item));
                }
            }
            else
            {
                foreach (PropertyInfo property in Properties(type))
                {
                    element.Add(Write(property.Name, property.GetValue(value)));
                }
            }
            return element;
        }

        public static object Read(XElement element, Type type)
        {
            if (type == typeof(string)) return element.Value;
            if (type == typeof(Guid)) return Guid.Parse(element.Value);
            if (type == typeof(DateTime)) return XmlConvert.ToDateTime(element.Value, XmlDateTimeSerializationMode.RoundtripKind);
            if (type == typeof(byte[])) return Convert.FromBase64String(element.Value);
            if (type.IsEnum) return System.Enum.Parse(type, element.Value);
            if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(element.Value, type, CultureInfo.InvariantCulture);
            if (type == typeof(IDictionary<string, object>))
            {
                var dictionary = new Dictionary<string, object>();
                foreach (XElement item in element.Elements())
                {
                    string valueType = (string)item.Attribute("Type");
                    dictionary[(string)item.Attribute("Key")] = valueType == null ? null : Read(item, Type.GetType(valueType));
                }
                return dictionary;
            }
            if (type.IsGenericType && typeof(IEnumerable).IsAssignableFrom(type))
            {
                Type itemType = type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
                foreach (XElement item in element.Elements())
                {
                    list.Add(Read(item, itemType));
                }
                return list;
            }
            object value = Activator.CreateInstance(type, true);
            foreach (PropertyInfo property in Properties(type))
            {
                XElement child = element.Element(property.Name);
                if (child != null)
                {
                    property.SetValue(value, Read(child, property.PropertyType));
                }
            }
            return value;
        }

        private static IEnumerable<PropertyInfo> Properties(Type type) =>
            type.GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0);
    }
}
