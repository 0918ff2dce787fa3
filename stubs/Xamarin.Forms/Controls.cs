// Stand-in for the Xamarin.Forms types that SELDELIN uses. Nothing is drawn: the phone stand-in shows the page as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public class BindableObject
    {
        object bindingContext;
        // values that only lay out or colour the screen, kept as they were written
        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();
        public List<BindableObject> LogicalChildren { get; } = new List<BindableObject>();
        internal Dictionary<string, string> Bindings { get; } = new Dictionary<string, string>();

        public object BindingContext
        {
            get => bindingContext;
            set
            {
                bindingContext = value;
                foreach (var binding in Bindings)
                {
                    SetValue(this, binding.Key, binding.Value == "." ? value : value?.GetType().GetProperty(binding.Value).GetValue(value));
                }
                // Every child takes the new context here; in Xamarin.Forms a child whose
                // BindingContext was set on it directly keeps its own.
                LogicalChildren.ForEach(child => child.BindingContext = value);
            }
        }

        internal static void SetValue(object target, string name, object value)
        {
            var property = target.GetType().GetProperty(name);
            if (property == null)
            {
                ((BindableObject)target).Values[name] = value;
            }
            else
            {
                // Only bool is converted from XAML text; Xamarin.Forms converts other property
                // types through type converters, while here any other value is assigned as it is.
                property.SetValue(target, value is string text && property.PropertyType == typeof(bool) ? bool.Parse(text) : value);
            }
        }
    }

    public class Application
    {
        public Application() => Current = this;

        public static Application Current { get; set; }
        public Page MainPage { get; set; }
        public Dictionary<string, object> Resources { get; } = new Dictionary<string, object>();
    }

    public class Style
    {
        public string TargetType { get; set; }
        public List<Setter> Setters { get; } = new List<Setter>();
    }

    public class Setter
    {
        public string Property { get; set; }
        public object Value { get; set; }
    }

    public class VisualElement : BindableObject
    {
        public bool IsVisible { get; set; } = true;
    }

    public class View : VisualElement
    {
    }

    public class Page : VisualElement
    {
        // the device shows the alert as a line, and it is dismissed at once
        public Task DisplayAlert(string title, string message, string cancel)
        {
            Console.WriteLine($"Alert: {title}: {message} [{cancel}]");
            return Task.CompletedTask;
        }
    }

    public class ContentPage : Page
    {
        public View Content { get; set; }
    }

    public class StackLayout : View
    {
        public List<View> Children { get; } = new List<View>();
    }

    public class Grid : StackLayout
    {
        public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();
    }

    public class ColumnDefinition
    {
        public string Width { get; set; }
    }

    public class Label : View
    {
        public string Text { get; set; }
    }

    public class Button : View
    {
        public string Text { get; set; }
        public object CommandParameter { get; set; }

        public event EventHandler Clicked;

        /// <summary>
        /// Only raises Clicked; Xamarin.Forms' SendClicked also runs the button's Command, which
        /// this stub lacks.
        /// </summary>
        public void SendClicked() => Clicked?.Invoke(this, EventArgs.Empty);
    }

    public class ListView : View
    {
        object selectedItem;
        public IEnumerable ItemsSource { get; set; }
        public View Header { get; set; }
        public DataTemplate ItemTemplate { get; set; }

        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;

        public object SelectedItem
        {
            get => selectedItem;
            set
            {
                if (selectedItem != value)
                {
                    selectedItem = value;
                    ItemSelected?.Invoke(this, new SelectedItemChangedEventArgs { SelectedItem = value });
                }
            }
        }
    }

    public class SelectedItemChangedEventArgs : EventArgs
    {
        public object SelectedItem { get; set; }
    }

    public class ViewCell : BindableObject
    {
        public View View { get; set; }
    }

    public class DataTemplate
    {
        public Func<object> LoadTemplate { get; set; }

        public object CreateContent() => LoadTemplate();
    }

    public static class Device
    {
        public static string RuntimePlatform { get; set; }
    }

    public class DependencyAttribute : Attribute
    {
        public DependencyAttribute(Type implementor) => Implementor = implementor;

        public Type Implementor { get; }
    }

    public static class DependencyService
    {
        static readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

        // the first [assembly: Dependency] type that implements T, one instance kept
        public static T Get<T>()
        {
            if (!instances.TryGetValue(typeof(T), out var instance))
            {
                var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(assembly => assembly.GetCustomAttributes<DependencyAttribute>())
                    .Select(dependency => dependency.Implementor).FirstOrDefault(typeof(T).IsAssignableFrom);
                instance = instances[typeof(T)] = type == null ? null : Activator.CreateInstance(type);
            }
            return (T)instance;
        }
    }
}
