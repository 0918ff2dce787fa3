// Stand-in for Xamarin.Forms.Xaml: builds the tree of a page's embedded .xaml when InitializeComponent runs.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    public static class Extensions
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";

        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            var assembly = callingType.Assembly;
            var name = assembly.GetManifestResourceNames().First(resource => resource.EndsWith("." + callingType.Name + ".xaml"));
            Build(XDocument.Load(assembly.GetManifestResourceStream(name)).Root, view, view);
            return view;
        }

        static object Build(XElement element, object target, object root)
        {
            var type = target?.GetType() ?? Resolve(element.Name);
            if (type == typeof(DataTemplate))
            {
                return new DataTemplate { LoadTemplate = () => Build(element.Elements().Single(), null, root) };
            }
            target = target ?? Activator.CreateInstance(type);
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.Namespace != X))
            {
                var name = attribute.Name.LocalName;
                var value = attribute.Value;
                // Bindings keep only the text after '{Binding ', so '{Binding Name}' binds Name;
                // Xamarin.Forms also parses Path=, Mode= and Converter= there.
                if (type.GetEvent(name) is EventInfo handler)
                {
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, root, value));
                }
                else if (value.StartsWith("{Binding "))
                {
                    ((BindableObject)target).Bindings[name] = value.Substring(9).TrimEnd('}');
                }
                else
                {
                    // an unknown key throws, as in Xamarin.Forms
                    var key = value.StartsWith("{StaticResource ") ? value.Substring(16).TrimEnd('}') : null;
                    // Keys are looked up only in the application's resources, unlike
                    // Xamarin.Forms, which searches the element's resources and its parents'
                    // first.
                    BindableObject.SetValue(target, name, key == null ? value : Application.Current.Resources[key]);
                }
            }
            if (element.Attribute(X + "Name") is XAttribute field)
            {
                // only a name outside a DataTemplate has a field
                root.GetType().GetField(field.Value, BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(root, target);
            }
            foreach (var child in element.Elements())
            {
                // a property element such as ListView.Header, else the type's content property
                var property = child.Name.LocalName.Split('.');
                // The content property is the first of these names that the type has, not the one
                // Xamarin.Forms reads from ContentPropertyAttribute.
                var name = property.Length > 1 ? property[1] : new[] { "Content", "Children", "View", "Setters" }.First(n => type.GetProperty(n) != null);
                foreach (var item in property.Length > 1 ? child.Elements() : new[] { child })
                {
                    var value = Build(item, null, root);
                    if (target is BindableObject parent && value is BindableObject bindable)
                    {
                        parent.LogicalChildren.Add(bindable);
                    }
                    var current = type.GetProperty(name)?.GetValue(target);
                    if (current is IDictionary dictionary)
                    {
                        dictionary[item.Attribute(X + "Key").Value] = value;
                    }
                    else if (current is IList list)
                    {
                        list.Add(value);
                    }
                    else
                    {
                        BindableObject.SetValue(target, name, value);
                    }
                }
            }
            return target;
        }

        // the default xmlns is Xamarin.Forms; a clr-namespace names its namespace and assembly
        static Type Resolve(XName name)
        {
            var clr = name.NamespaceName.Split(new[] { "clr-namespace:", ";assembly=" }, StringSplitOptions.None);
            var assembly = clr.Length == 1 ? typeof(Application).Assembly : Assembly.Load(clr[2]);
            return assembly.GetType((clr.Length == 1 ? "Xamarin.Forms" : clr[1]) + "." + name.LocalName, true);
        }
    }
}
