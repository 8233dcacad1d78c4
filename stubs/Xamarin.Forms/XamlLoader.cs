// Stand-in for Xamarin.Forms (not served here): loads a page's or dictionary's XAML at run time,
// as InitializeComponent does; called by the code that Xamarin.Forms.targets generates from each .xaml.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    public static class XamlLoader
    {
        private const string FormsNs = "http://xamarin.com/schemas/2014/forms";
        private const string XNs = "http://schemas.microsoft.com/winfx/2009/xaml";
        private static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        internal sealed class Context
        {
            public Assembly Assembly;
            public Dictionary<string, object> Names = new Dictionary<string, object>();
            public List<object> Parents = new List<object>();
        }

        /// <summary>Template content kept unbuilt, with what it needs to be built later.</summary>
        internal sealed class Deferred
        {
            public XElement Element;
            public Context Context;
            public object Build() => BuildElement(Element, new Context { Assembly = Context.Assembly, Parents = Context.Parents.ToList() }, null);
        }

        /// <summary>Builds the XAML onto root and returns its named elements.</summary>
        public static Dictionary<string, object> Load(object root, string xaml)
        {
            var context = new Context { Assembly = root.GetType().Assembly };
            BuildElement(XDocument.Parse(xaml).Root, context, root);
            return context.Names;
        }

        private static object BuildElement(XElement element, Context context, object instance)
        {
            var name = element.Name.LocalName;
            if (element.Name.NamespaceName == FormsNs && name == "StaticResource")
                return Resource((string)element.Attribute("Key"), context);
            if (element.Name.NamespaceName == FormsNs && (name == "DataTemplate" || name == "ControlTemplate"))
            {
                var template = name == "DataTemplate" ? new DataTemplate() : new ControlTemplate();
                template.Content = new Deferred { Element = element.Elements().FirstOrDefault(), Context = new Context { Assembly = context.Assembly, Parents = context.Parents.ToList() } };
                return template;
            }

            instance ??= Activator.CreateInstance(ResolveType(element, context));
            var xName = (string)element.Attribute(XName.Get("Name", XNs));
            if (xName != null)
                context.Names[xName] = instance;

            context.Parents.Insert(0, instance);
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.NamespaceName != XNs))
                SetMember(instance, element, attribute.Name.LocalName, ParseValue(attribute.Value, element, context), context, attribute.Name.NamespaceName);

            var content = new List<XElement>();
            foreach (var child in element.Elements())
            {
                if (child.Name.LocalName.Contains('.'))
                    SetPropertyElement(instance, child, context);
                else
                    content.Add(child);
            }
            if (content.Count > 0)
            {
                var contentName = instance.GetType().GetCustomAttribute<ContentPropertyAttribute>(true)?.Name;
                if (instance is ResourceDictionary dictionary)
                    foreach (var child in content)
                        AddResource(dictionary, child, context);
                else if (contentName != null)
                    Assign(instance, element, contentName, content, context);
            }
            context.Parents.RemoveAt(0);

            if (instance is BindableObject bindable && bindable.Style == null && TryResource(instance.GetType().FullName, context, out var implicitStyle))
                bindable.Style = (Style)implicitStyle;
            return instance;
        }

        private static void SetPropertyElement(object instance, XElement propertyElement, Context context)
        {
            var propertyName = propertyElement.Name.LocalName.Split('.')[1];
            var children = propertyElement.Elements().ToList();
            if (instance.GetType().GetProperty(propertyName)?.GetValue(instance) is ResourceDictionary dictionary)
                foreach (var child in children)
                    AddResource(dictionary, child, context);
            else
                Assign(instance, propertyElement, propertyName, children, context);
        }

        /// <summary>Adds the built children to a list property, or sets the property to the one child.</summary>
        private static void Assign(object instance, XElement element, string propertyName, List<XElement> children, Context context)
        {
            if (instance.GetType().GetProperty(propertyName)?.GetValue(instance) is IList list && !(list is Array))
                foreach (var child in children)
                    list.Add(BuildElement(child, context, null));
            else
                SetMember(instance, element, propertyName, BuildElement(children.Single(), context, null), context);
        }

        private static void AddResource(ResourceDictionary dictionary, XElement child, Context context)
        {
            var value = BuildElement(child, context, null);
            var key = (string)child.Attribute(XName.Get("Key", XNs));
            if (key != null)
                dictionary.Add(key, value is IProvideValue provider ? provider.ProvideValue() : value);
            else if (value is Style style)
                dictionary.Add(style);
            else if (value is ResourceDictionary merged)
                dictionary.Add(merged);
        }

        private static void SetMember(object instance, XElement element, string name, object value, Context context, string ns = "")
        {
            if (name.Contains('.'))
            {
                var parts = name.Split('.');
                var owner = ResolveType(ns == "" ? element.GetDefaultNamespace().NamespaceName : ns, parts[0], context);
                var attached = owner?.GetField(parts[1] + "Property", BindingFlags.Public | BindingFlags.Static)?.GetValue(null) as BindableProperty;
                var key = attached?.PropertyName ?? owner?.Name + "." + parts[1];
                ((BindableObject)instance).SetNamed(key, attached != null ? XamlConvert.To(value, attached.ReturnType) : value);
                return;
            }
            if (instance is BindableObject bindable)
            {
                if (value is Binding binding)
                    bindable.SetBinding(name, binding);
                else
                {
                    bindable.LocalValues.Add(name);
                    bindable.SetNamed(name, value);
                }
                return;
            }
            var property = instance.GetType().GetProperty(name);
            // An attribute or element that names no property is skipped silently in this stub,
            // while Xamarin.Forms reports it as a XamlParseException when loading.
            if (property == null)
                return;
            if (property.PropertyType == typeof(Type) && value is string typeName)
                value = ResolveType(typeName, element, context, true);
            property.SetValue(instance, XamlConvert.To(value, property.PropertyType));
        }

        private static object ParseValue(string text, XElement element, Context context)
        {
            if (!text.StartsWith("{") || text.StartsWith("{}"))
                return text;
            var body = text.Trim().Substring(1, text.Trim().Length - 2).Trim();
            var space = body.IndexOf(' ');
            var extension = space < 0 ? body : body.Substring(0, space);
            var named = new Dictionary<string, object>();
            var positional = new List<string>();
            foreach (var part in SplitArguments(space < 0 ? "" : body.Substring(space + 1)))
            {
                var equals = part.IndexOf('=');
                if (equals > 0 && (part.IndexOf('{') < 0 || equals < part.IndexOf('{')))
                    named[part.Substring(0, equals).Trim()] = ParseValue(part.Substring(equals + 1).Trim().Trim('\''), element, context);
                else
                    positional.Add(part.Trim());
            }
            switch (extension)
            {
                case "Binding":
                    // Only Path, Mode and Source are read here; Converter, ConverterParameter,
                    // StringFormat, FallbackValue and TargetNullValue are dropped, though
                    // Xamarin.Forms applies them to the Binding.
                    return new Binding
                    {
                        Path = (string)(named.TryGetValue("Path", out var path) ? path : positional.FirstOrDefault()),
                        Mode = named.TryGetValue("Mode", out var mode) ? (BindingMode)Enum.Parse(typeof(BindingMode), (string)mode) : BindingMode.Default,
                        Source = named.TryGetValue("Source", out var source) ? source : null,
                    };
                case "StaticResource":
                    return Resource(positional.First(), context);
                case "x:Reference":
                    return context.Names[positional.First()];
                case "x:Static":
                    var member = positional.First();
                    var dot = member.LastIndexOf('.');
                    var type = ResolveType(member.Substring(0, dot), element, context, true);
                    var memberName = member.Substring(dot + 1);
                    return type.GetProperty(memberName, BindingFlags.Public | BindingFlags.Static)?.GetValue(null)
                        ?? type.GetField(memberName, BindingFlags.Public | BindingFlags.Static)?.GetValue(null);
                // The Phone value is used whatever the device, or null when no Phone value is
                // given, while Xamarin.Forms picks the value that matches Device.Idiom, such as
                // Tablet or Desktop, and falls back to Default.
                case "OnIdiom":
                    return named.TryGetValue("Phone", out var phone) ? phone : null;
                // DynamicResource, TemplateBinding, x:Type, OnPlatform and any other extension not
                // handled above give null in this stub, whereas Xamarin.Forms evaluates them.
                default:
                    return null;
            }
        }

        private static IEnumerable<string> SplitArguments(string text)
        {
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (c == '\'') quoted = !quoted;
                else if (!quoted && c == '{') depth++;
                else if (!quoted && c == '}') depth--;
                else if (!quoted && depth == 0 && c == ',')
                {
                    yield return text.Substring(start, i - start);
                    start = i + 1;
                }
            }
            if (text.Trim().Length > 0)
                yield return text.Substring(start);
        }

        private static bool TryResource(string key, Context context, out object value)
        {
            foreach (var parent in context.Parents)
            {
                var dictionary = parent as ResourceDictionary ?? (parent as Element)?.Resources;
                if (dictionary != null && dictionary.TryGetValue(key, out value))
                    return true;
            }
            value = null;
            return Application.Current?.Resources?.TryGetValue(key, out value) == true;
        }

        /// <summary>
        /// A missing key throws InvalidOperationException here, where Xamarin.Forms throws a
        /// XamlParseException.
        /// </summary>
        private static object Resource(string key, Context context)
            => TryResource(key, context, out var value) ? value : throw new InvalidOperationException($"StaticResource not found for key {key}");

        private static Type ResolveType(XElement element, Context context)
        {
            var typeArguments = (string)element.Attribute(XName.Get("TypeArguments", XNs));
            var type = ResolveType(element.Name.NamespaceName, element.Name.LocalName + (typeArguments != null || element.Name.LocalName.StartsWith("On") ? "`1" : ""), context);
            if (type == null)
                type = ResolveType(element.Name.NamespaceName, element.Name.LocalName, context);
            if (type == null)
                throw new InvalidOperationException($"Type {element.Name} not found");
            if (type.IsGenericTypeDefinition)
                type = type.MakeGenericType(typeArguments == null ? typeof(object) : ResolveType(typeArguments, element, context, false) ?? typeof(object));
            return type;
        }

        private static Type ResolveType(string qualifiedName, XElement element, Context context, bool required)
        {
            var colon = qualifiedName.IndexOf(':');
            var ns = colon < 0 ? element.GetDefaultNamespace().NamespaceName : element.GetNamespaceOfPrefix(qualifiedName.Substring(0, colon))?.NamespaceName;
            var type = ResolveType(ns, qualifiedName.Substring(colon + 1), context);
            return type != null || !required ? type : throw new InvalidOperationException($"Type {qualifiedName} not found");
        }

        private static Type ResolveType(string ns, string name, Context context)
        {
            if (ns == XNs)
                return name switch { "String" => typeof(string), "Double" => typeof(double), "Int32" => typeof(int), "Boolean" => typeof(bool), _ => typeof(object) };
            // Only the Forms namespace, the Prism URI and clr-namespace values map to CLR
            // namespaces in this stub, unlike Xamarin.Forms, which also maps any URI declared
            // through XmlnsDefinitionAttribute in the referenced assemblies.
            IEnumerable<string> clrNamespaces = ns switch
            {
                FormsNs => new[] { "Xamarin.Forms" },
                "http://prismlibrary.com" => new[] { "Prism", "Prism.Mvvm" },
                _ => ns != null && ns.StartsWith("clr-namespace:") ? new[] { ns.Substring(14).Split(';')[0] } : new string[0],
            };
            foreach (var clrNamespace in clrNamespaces)
            {
                var fullName = clrNamespace + "." + name;
                lock (typeCache)
                {
                    if (!typeCache.TryGetValue(fullName, out var type))
                    {
                        var assemblies = new[] { context.Assembly, typeof(XamlLoader).Assembly }
                            .Concat(context.Assembly.GetReferencedAssemblies().Select(Assembly.Load));
                        type = assemblies.Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
                        typeCache[fullName] = type;
                    }
                    if (type != null)
                        return type;
                }
            }
            return null;
        }
    }
}
