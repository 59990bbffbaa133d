// Stand-in for Silverlight's XAML parser behind Application.LoadComponent: builds an embedded XAML file onto its
// x:Class object. Elements are the stand-in's types of the same name; an attribute that names none of their
// properties, events or attached setters (Width, Margin, Background, alignment, rows, columns) only shapes the
// drawing and is passed over, and so is a property element whose owner hands out no list for it.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        public static void Load(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Assembly assembly = Assembly.Load(parts[0]);
            using (var stream = assembly.GetManifestResourceStream(parts[0] + "." + parts[1].Replace('/', '.')))
            {
                var names = (component as FrameworkElement)?.Names ?? new Dictionary<string, object>();
                Build(XElement.Load(stream), component, component, names);
            }
        }

        private static void Build(XElement xml, object element, object root, Dictionary<string, object> names)
        {
            Type type = element.GetType();
            foreach (XAttribute attribute in xml.Attributes())
            {
                string[] name = attribute.Name.LocalName.Split('.');
                if (attribute.Name == X + "Name")
                {
                    names[attribute.Value] = element;
                    type.GetProperty("Name")?.SetValue(element, attribute.Value);
                }
                else if (name.Length == 2)
                {
                    MethodInfo setter = Find(name[0])?.GetMethod("Set" + name[1]);
                    setter?.Invoke(null, new[] { element, Parse(attribute.Value, setter.GetParameters()[1].ParameterType) });
                }
                else if (type.GetEvent(name[0]) is EventInfo e)
                {
                    e.AddEventHandler(element, Delegate.CreateDelegate(e.EventHandlerType, root, attribute.Value));
                }
                else if (type.GetProperty(name[0]) is PropertyInfo property)
                {
                    property.SetValue(element, Parse(attribute.Value, property.PropertyType));
                }
            }
            // The content property of each type, as Silverlight's ContentProperty attributes name them.
            PropertyInfo content = type.GetProperty("Children") ?? type.GetProperty("States")
                ?? type.GetProperty("Storyboard") ?? type.GetProperty("Content");
            foreach (XElement child in xml.Elements())
            {
                string[] name = child.Name.LocalName.Split('.');
                if (name.Length == 2)
                {
                    if (Find(name[0])?.GetMethod("Get" + name[1])?.Invoke(null, new[] { element }) is IList list)
                    {
                        foreach (XElement item in child.Elements())
                        {
                            list.Add(Create(item, root, names));
                        }
                    }
                }
                else if (content.GetValue(element) is IList children)
                {
                    children.Add(Create(child, root, names));
                }
                else
                {
                    content.SetValue(element, Create(child, root, names));
                }
            }
        }

        private static object Create(XElement xml, object root, Dictionary<string, object> names)
        {
            // A name that matches no type here gives null to Activator.CreateInstance, which
            // throws ArgumentNullException; Silverlight's parser reports a XamlParseException
            // instead.
            object element = Activator.CreateInstance(Find(xml.Name.LocalName));
            Build(xml, element, root, names);
            return element;
        }

        /// <summary>
        /// Matches by simple name among this assembly's types alone, whatever the element's XML
        /// namespace; Silverlight resolves a name through the xmlns mapping of its prefix.
        /// </summary>
        private static Type Find(string name)
        {
            return typeof(XamlLoader).Assembly.GetTypes().FirstOrDefault(t => t.Name == name);
        }

        private static object Parse(string text, Type type)
        {
            if (type == typeof(Uri))
            {
                return new Uri(text, UriKind.RelativeOrAbsolute);
            }
            return Convert.ChangeType(text, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture);
        }
    }
}
