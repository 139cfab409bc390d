// Stand-in for VL.Core's serialization: VL.Core.Serialization (static), SerializationContext and
// ISerializer<T>, plus CompilationHelper.Deserialize/DeserializeXml (values written in the patches).
// Values become XML (System.Xml.Linq) and back: serializers registered with the factory come
// first; then plain values as text, collections as <Item> children, dictionaries as <Pair>s with
// <Key>/<Value>, and VL records (VLObject classes) and structs as one child per public field.
// When the runtime type differs from the declared one, a "Type" attribute names it (its registered
// "Category.Name" if the factory knows it, else the .NET full name).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;
using VL.Lib.Collections;

namespace VL.Core
{
    /// <summary>Turns values of type T into XML content and back.</summary>
    public interface ISerializer<T>
    {
        object Serialize(SerializationContext context, T value);
        T Deserialize(SerializationContext context, object content, Type type);
    }

    /// <summary>What a serializer is given: the factory and the settings of the running (de)serialization.</summary>
    public class SerializationContext
    {
        public SerializationContext(IVLFactory factory, bool ignoreInterfaceProperties = false)
        {
            Factory = factory ?? VLFactory.Current;
            IgnoreInterfaceProperties = ignoreInterfaceProperties;
        }

        public IVLFactory Factory { get; }
        public bool IgnoreInterfaceProperties { get; }

        // How deep the writer is in nested records (guards against cycles).
        internal int Depth;
    }

    public static class Serialization
    {
        const string TypeAttribute = "Type";
        const string RootName = "Value";
        const string ItemName = "Item";
        const int MaxDepth = 64;

        /// <summary>Registers the serializer for T with the factory; returns the factory.</summary>
        public static IVLFactory RegisterSerializer<T, TSerializer>(IVLFactory factory, TSerializer serializer)
            where TSerializer : ISerializer<T>
        {
            factory.RegisterSerializer(typeof(T), serializer);
            return factory;
        }

        /// <summary>The whole value as one element.</summary>
        public static XElement Serialize<T>(IVLFactory factory, T value, bool ignoreInterfaceProperties = false)
        {
            var context = new SerializationContext(factory, ignoreInterfaceProperties);
            return SerializeElement(context, RootName, value, typeof(T)) ?? new XElement(RootName);
        }

        public static T Deserialize<T>(IVLFactory factory, XElement content)
        {
            var context = new SerializationContext(factory);
            return (T)DeserializeElement(context, content, typeof(T));
        }

        /// <summary>
        /// One named entry of a serializer's content (an XElement). With serializeDefaultValue false a
        /// value equal to the default is left out (null), and reading it back gives the default.
        /// </summary>
        public static object Serialize<T>(SerializationContext context, string name, T value, bool serializeDefaultValue = false)
        {
            if (!serializeDefaultValue && EqualityComparer<T>.Default.Equals(value, default(T)))
                return null;
            return SerializeElement(context ?? new SerializationContext(null), name, value, typeof(T));
        }

        /// <summary>Reads the named entry (attribute or child element) of a serializer's content.</summary>
        public static T Deserialize<T>(SerializationContext context, object content, string name)
        {
            if (!(content is XElement element) || name == null)
                return default(T);
            context = context ?? new SerializationContext(null);
            var xmlName = XmlConvert.EncodeLocalName(name);
            var child = element.Elements().FirstOrDefault(e => e.Name.LocalName == xmlName);
            if (child != null)
                return (T)DeserializeElement(context, child, typeof(T));
            var attribute = element.Attributes().FirstOrDefault(a => a.Name.LocalName == xmlName);
            if (attribute != null && TryParseText(attribute.Value, typeof(T), out var parsed))
                return (T)parsed;
            return default(T);
        }

        // ---- writing ----

        internal static XElement SerializeElement(SerializationContext context, string name, object value, Type declaredType)
        {
            if (value == null)
                return null;
            var element = new XElement(XmlConvert.EncodeLocalName(name));
            var type = value.GetType();
            if (type != declaredType && !(declaredType.IsGenericType && declaredType.GetGenericTypeDefinition() == typeof(Nullable<>)))
                element.SetAttributeValue(TypeAttribute, context.Factory.GetTypeName(type) ?? type.FullName);

            var serializer = context.Factory.GetSerializer(type);
            if (serializer != null)
            {
                var content = serializer.GetType()
                    .GetInterfaces()
                    .First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ISerializer<>) && i.GetGenericArguments()[0].IsAssignableFrom(type))
                    .GetMethod("Serialize")
                    .Invoke(serializer, new[] { context, value });
                element.Add(content);
                return element;
            }

            if (TryFormatText(value, out var text))
            {
                element.Add(text);
                return element;
            }

            if (GetDictionaryTypes(type, out var keyType, out var valueType))
            {
                foreach (var entry in (IEnumerable)value)
                {
                    var entryType = entry.GetType();
                    var key = entryType.GetProperty("Key").GetValue(entry);
                    var val = entryType.GetProperty("Value").GetValue(entry);
                    element.Add(new XElement("Pair",
                        SerializeElement(context, "Key", key, keyType),
                        SerializeElement(context, "Value", val, valueType)));
                }
                return element;
            }

            var itemType = GetItemType(type);
            if (itemType != null)
            {
                foreach (var item in (IEnumerable)value)
                    element.Add(SerializeElement(context, ItemName, item, itemType) ?? new XElement(ItemName, new XAttribute("IsNull", true)));
                return element;
            }

            if (IsRecord(type) && context.Depth < MaxDepth)
            {
                context.Depth++;
                try
                {
                    foreach (var field in RecordFields(type))
                    {
                        if (context.IgnoreInterfaceProperties && field.FieldType.IsInterface)
                            continue;
                        XElement child;
                        try
                        {
                            child = SerializeElement(context, field.Name, field.GetValue(value), field.FieldType);
                        }
                        catch (Exception)
                        {
                            continue; // a field that cannot be written is left out
                        }
                        element.Add(child);
                    }
                }
                finally
                {
                    context.Depth--;
                }
                return element;
            }

            // Anything else (windows, nodes, observables, ...) is not data: left out.
            return null;
        }

        // ---- reading ----

        internal static object DeserializeElement(SerializationContext context, XElement element, Type declaredType)
        {
            if (element == null || (string)element.Attribute("IsNull") == "true")
                return DefaultOf(declaredType);

            var type = ResolveType(context, (string)element.Attribute(TypeAttribute)) ?? declaredType;
            if (!declaredType.IsAssignableFrom(type))
                type = declaredType;

            var serializer = context.Factory.GetSerializer(type);
            if (serializer != null)
            {
                var iface = serializer.GetType()
                    .GetInterfaces()
                    .First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ISerializer<>) && i.GetGenericArguments()[0].IsAssignableFrom(type));
                return iface.GetMethod("Deserialize").Invoke(serializer, new object[] { context, element, type });
            }

            if (IsText(type))
                return TryParseText(element.Value, type, out var parsed) ? parsed : DefaultOf(type);

            if (GetDictionaryTypes(type, out var keyType, out var valueType))
            {
                var pairs = element.Elements().Where(e => e.Name.LocalName == "Pair")
                    .Select(p => new KeyValuePair<object, object>(
                        DeserializeElement(context, p.Elements().FirstOrDefault(e => e.Name.LocalName == "Key"), keyType),
                        DeserializeElement(context, p.Elements().FirstOrDefault(e => e.Name.LocalName == "Value"), valueType)));
                return MakeDictionary(type, keyType, valueType, pairs);
            }

            var itemType = GetItemType(type);
            if (itemType != null)
            {
                var items = element.Elements().Select(e => DeserializeElement(context, e, itemType));
                return MakeCollection(type, itemType, items);
            }

            if (IsRecord(type))
            {
                var instance = NewRecord(type);
                foreach (var field in RecordFields(type))
                {
                    var child = element.Elements().FirstOrDefault(e => e.Name.LocalName == XmlConvert.EncodeLocalName(field.Name));
                    if (child == null)
                        continue;
                    try
                    {
                        field.SetValue(instance, DeserializeElement(context, child, field.FieldType));
                    }
                    catch (Exception)
                    {
                        // a field that cannot be read keeps its default
                    }
                }
                return instance;
            }

            return DefaultOf(declaredType);
        }

        /// <summary>Reads a value written as XML, e.g. &lt;Value&gt;&lt;Item&gt;A&lt;/Item&gt;&lt;/Value&gt;.</summary>
        internal static T DeserializeXml<T>(string xml)
        {
            var element = XElement.Parse(xml);
            return (T)DeserializeElement(new SerializationContext(null), element, typeof(T));
        }

        /// <summary>Reads a value written as text: "Center", "0.1, 0.2", "60, 1", ...</summary>
        internal static T DeserializeText<T>(string text)
        {
            var type = typeof(T);
            if (TryParseText(text, type, out var value))
                return (T)value;
            var itemType = GetItemType(type);
            if (itemType != null && type != typeof(string))
            {
                var parts = string.IsNullOrWhiteSpace(text) ? new string[0] : text.Split(',');
                var items = parts.Select(p => TryParseText(p.Trim(), itemType, out var item) ? item : DefaultOf(itemType));
                return (T)MakeCollection(type, itemType, items);
            }
            // A value made from numbers, e.g. a rectangle "X, Y, Width, Height": its constructor taking that many numbers.
            var numbers = text.Split(',');
            var numericCtor = type.GetConstructors().FirstOrDefault(c =>
                c.GetParameters().Length == numbers.Length && c.GetParameters().All(p => p.ParameterType.IsPrimitive && p.ParameterType != typeof(bool) && p.ParameterType != typeof(char)));
            if (numericCtor != null)
                return (T)numericCtor.Invoke(numericCtor.GetParameters()
                    .Select((p, i) => Convert.ChangeType(double.Parse(numbers[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture), p.ParameterType, CultureInfo.InvariantCulture))
                    .ToArray());
            var fromString = type.GetConstructor(new[] { typeof(string) });
            if (fromString != null)
                return (T)fromString.Invoke(new object[] { text });
            var parse = type.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string) }, null);
            if (parse != null && type.IsAssignableFrom(parse.ReturnType))
                return (T)parse.Invoke(null, new object[] { text });
            throw new FormatException($"Cannot read '{text}' as {type}");
        }

        // ---- text values ----

        static bool IsText(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(Guid) || type == typeof(DateTime) || type == typeof(TimeSpan)
                || IsNumericStruct(type) || IsStringLike(type);
        }

        // A type made from one string that gives it back with ToString (e.g. a file path).
        static bool IsStringLike(Type type) =>
            !typeof(VLObject).IsAssignableFrom(type) && !type.IsPrimitive
            && type.GetConstructor(new[] { typeof(string) }) != null
            && type.GetMethod("ToString", Type.EmptyTypes)?.DeclaringType == type;

        // A struct whose public fields are all numbers (Vector2, Color4, ...): written "x, y, ...".
        static bool IsNumericStruct(Type type)
        {
            if (!type.IsValueType || type.IsPrimitive || type.IsEnum)
                return false;
            var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance);
            var all = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            return fields.Length > 0 && fields.Length == all.Length && fields.All(f => f.FieldType.IsPrimitive && f.FieldType != typeof(char) && f.FieldType != typeof(bool));
        }

        static bool TryFormatText(object value, out string text)
        {
            var type = value.GetType();
            text = null;
            if (!IsText(type))
                return false;
            switch (value)
            {
                case string s: text = s; break;
                case bool b: text = b ? "True" : "False"; break;
                case float f: text = f.ToString("R", CultureInfo.InvariantCulture); break;
                case double d: text = d.ToString("R", CultureInfo.InvariantCulture); break;
                case DateTime dt: text = dt.ToString("o", CultureInfo.InvariantCulture); break;
                case IFormattable fo when !type.IsEnum && !IsNumericStruct(type): text = fo.ToString(null, CultureInfo.InvariantCulture); break;
                default:
                    if (IsNumericStruct(type))
                    {
                        text = string.Join(", ", type.GetFields(BindingFlags.Public | BindingFlags.Instance)
                            .Select(f => Convert.ToString(f.GetValue(value) is float fl ? (object)fl.ToString("R", CultureInfo.InvariantCulture) : f.GetValue(value), CultureInfo.InvariantCulture)));
                    }
                    else
                        text = value.ToString();
                    break;
            }
            return true;
        }

        static bool TryParseText(string text, Type type, out object value)
        {
            value = null;
            var underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
            {
                if (string.IsNullOrEmpty(text))
                    return true;
                type = underlying;
            }
            if (!IsText(type))
                return false;
            text = text ?? "";
            var inv = CultureInfo.InvariantCulture;
            if (type == typeof(string)) value = text;
            else if (type.IsEnum) value = Enum.Parse(type, text.Trim(), true);
            else if (type == typeof(bool)) value = bool.Parse(text.Trim());
            else if (type == typeof(Guid)) value = Guid.Parse(text.Trim());
            else if (type == typeof(DateTime)) value = DateTime.Parse(text.Trim(), inv, DateTimeStyles.RoundtripKind);
            else if (type == typeof(TimeSpan)) value = TimeSpan.Parse(text.Trim(), inv);
            else if (type == typeof(char)) value = text.Length > 0 ? text[0] : '\0';
            else if (IsStringLike(type)) value = Activator.CreateInstance(type, text);
            else if (IsNumericStruct(type))
            {
                var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance);
                var parts = text.Split(',').Select(p => p.Trim()).ToArray();
                var boxed = Activator.CreateInstance(type);
                for (int i = 0; i < fields.Length && i < parts.Length; i++)
                    fields[i].SetValue(boxed, Convert.ChangeType(double.Parse(parts[i], NumberStyles.Float, inv), fields[i].FieldType, inv));
                value = boxed;
            }
            else value = Convert.ChangeType(text.Trim(), type, inv);
            return true;
        }

        // ---- collections ----

        static bool GetDictionaryTypes(Type type, out Type keyType, out Type valueType)
        {
            keyType = valueType = null;
            var iface = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IReadOnlyDictionary<,>)
                ? type
                : type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IReadOnlyDictionary<,>));
            if (iface == null)
                iface = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IDictionary<,>)
                    ? type
                    : type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>));
            if (iface == null)
                return false;
            var args = iface.GetGenericArguments();
            keyType = args[0];
            valueType = args[1];
            return true;
        }

        static Type GetItemType(Type type)
        {
            if (type == typeof(string))
                return null;
            if (type.IsArray)
                return type.GetElementType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                return type.GetGenericArguments()[0];
            var iface = type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return iface?.GetGenericArguments()[0];
        }

        static object MakeCollection(Type type, Type itemType, IEnumerable<object> items)
        {
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
            foreach (var item in items)
                list.Add(item);
            if (type.IsArray)
            {
                var array = Array.CreateInstance(itemType, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            if (type.IsAssignableFrom(list.GetType()) && !type.IsAssignableFrom(typeof(Spread<>).MakeGenericType(itemType)))
                return list;
            var toSpread = typeof(Spread).GetMethod(nameof(Spread.ToSpread)).MakeGenericMethod(itemType);
            var spread = toSpread.Invoke(null, new object[] { list });
            if (type.IsInstanceOfType(spread))
                return spread;
            if (type.IsGenericType)
            {
                var def = type.GetGenericTypeDefinition();
                if (def == typeof(ImmutableList<>))
                    return typeof(ImmutableList).GetMethods().First(m => m.Name == "CreateRange").MakeGenericMethod(itemType).Invoke(null, new object[] { list });
                if (def == typeof(ImmutableArray<>))
                    return typeof(ImmutableArray).GetMethods().First(m => m.Name == "CreateRange" && m.GetParameters().Length == 1).MakeGenericMethod(itemType).Invoke(null, new object[] { list });
                if (def == typeof(ImmutableHashSet<>))
                    return typeof(ImmutableHashSet).GetMethods().First(m => m.Name == "CreateRange" && m.GetParameters().Length == 1).MakeGenericMethod(itemType).Invoke(null, new object[] { list });
                if (def == typeof(HashSet<>))
                    return Activator.CreateInstance(type, list);
            }
            return list;
        }

        static object MakeDictionary(Type type, Type keyType, Type valueType, IEnumerable<KeyValuePair<object, object>> pairs)
        {
            var dict = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(keyType, valueType));
            foreach (var pair in pairs)
                if (pair.Key != null)
                    dict[pair.Key] = pair.Value;
            if (type.IsInstanceOfType(dict))
                return dict;
            var createRange = typeof(ImmutableDictionary).GetMethods()
                .First(m => m.Name == "CreateRange" && m.GetParameters().Length == 1)
                .MakeGenericMethod(keyType, valueType);
            return createRange.Invoke(null, new object[] { dict });
        }

        // ---- records ----

        static bool IsRecord(Type type) =>
            typeof(VLObject).IsAssignableFrom(type)
            || (type.IsValueType && !type.IsPrimitive && !type.IsEnum && type.Namespace?.StartsWith("System") != true);

        static IEnumerable<FieldInfo> RecordFields(Type type) =>
            type.GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(f => !f.IsInitOnly || type.IsValueType)
                .Where(f => !typeof(Delegate).IsAssignableFrom(f.FieldType));

        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);

        static object NewRecord(Type type)
        {
            if (type.IsValueType)
                return Activator.CreateInstance(type);
            var createDefault = type.GetMethod("CreateDefault", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
            if (createDefault != null && !createDefault.IsGenericMethodDefinition && type.IsAssignableFrom(createDefault.ReturnType))
            {
                var template = createDefault.Invoke(null, null);
                if (template != null)
                    return memberwiseClone.Invoke(template, null); // the default may be shared: fill a copy
            }
            // A generated record's constructor: (NodeContext, uint identity, fields...).
            var recordCtor = type.GetConstructors().FirstOrDefault(c =>
            {
                var ps = c.GetParameters();
                return ps.Length >= 2 && ps[0].ParameterType == typeof(NodeContext) && ps[1].ParameterType == typeof(uint);
            });
            if (recordCtor != null)
            {
                var args = recordCtor.GetParameters().Select(p => DefaultOf(p.ParameterType)).ToArray();
                args[0] = NodeContext.Default;
                args[1] = VLObject.NewIdentity();
                return recordCtor.Invoke(args);
            }
            var ctor = type.GetConstructor(Type.EmptyTypes);
            return ctor != null ? ctor.Invoke(null) : FormatterServices.GetUninitializedObject(type);
        }

        // ---- types ----

        static Type ResolveType(SerializationContext context, string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            var type = context.Factory.GetTypeByName(name) ?? Type.GetType(name);
            if (type != null)
                return type;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(name);
                if (type != null)
                    return type;
            }
            return null;
        }

        static object DefaultOf(Type type) => type.IsValueType ? Activator.CreateInstance(type) : null;
    }

    public static partial class CompilationHelper
    {
        /// <summary>A value written in a patch as text ("Center", "0, 1", "60, 1").</summary>
        public static T Deserialize<T>(string text) => Serialization.DeserializeText<T>(text);

        /// <summary>A value written in a patch as XML (&lt;Value&gt;&lt;Item&gt;...&lt;/Item&gt;&lt;/Value&gt;).</summary>
        public static T DeserializeXml<T>(string xml) => Serialization.DeserializeXml<T>(xml);
    }
}
