// Stand-in for Xamarin.Forms (not served here): the bindable object model, bindings and the element tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms
{
    /// <summary>
    /// Only three modes exist here, while Xamarin.Forms also has OneWayToSource and OneTime.
    /// </summary>
    public enum BindingMode { Default, OneWay, TwoWay }

    public sealed class BindableProperty
    {
        public string PropertyName { get; private set; }
        public Type ReturnType { get; private set; }
        public object DefaultValue { get; private set; }

        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null)
            => new BindableProperty { PropertyName = propertyName, ReturnType = returnType, DefaultValue = defaultValue };

        /// <summary>
        /// The declaring type's name is put in front of the name here, so an attached property gets
        /// its own slot in the values table; Xamarin.Forms keeps PropertyName as given.
        /// </summary>
        public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue = null)
            => new BindableProperty { PropertyName = declaringType.Name + "." + propertyName, ReturnType = returnType, DefaultValue = defaultValue };
    }

    /// <summary>Values by name: typed ones behind CLR properties, look-only ones kept loosely.</summary>
    public class BindableObject : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly Dictionary<string, Binding> bindings = new Dictionary<string, Binding>();
        internal readonly HashSet<string> LocalValues = new HashSet<string>();
        private object bindingContext;
        private bool ownBindingContext;
        private Style style;

        public event PropertyChangedEventHandler PropertyChanged;

        public object GetValue(BindableProperty property) => values.TryGetValue(property.PropertyName, out var v) ? v : property.DefaultValue;

        /// <summary>
        /// Any value is stored without checking it against ReturnType, while Xamarin.Forms first
        /// tries to convert the value to that type and does not store one it cannot convert.
        /// </summary>
        public void SetValue(BindableProperty property, object value) => Set(property.PropertyName, value);

        protected T Get<T>(T defaultValue = default, [CallerMemberName] string name = null)
            => values.TryGetValue(name, out var v) && v is T t ? t : defaultValue;

        protected void Set(object value, [CallerMemberName] string name = null) => Set(name, value);

        internal void Set(string name, object value)
        {
            if (values.TryGetValue(name, out var old) && Equals(old, value))
                return;
            values[name] = value;
            OnPropertyChanged(name);
            if (bindings.TryGetValue(name, out var binding))
                binding.PushBack(value);
        }

        /// <summary>Sets a property by name as XAML and bindings do: through its CLR property when it has one, converting the value.</summary>
        public void SetNamed(string name, object value)
        {
            var property = GetType().GetProperty(name);
            if (property != null && property.CanWrite)
                property.SetValue(this, XamlConvert.To(value, property.PropertyType));
            else
                Set(name, value);
        }

        internal object GetNamed(string name)
        {
            var property = GetType().GetProperty(name);
            return property != null ? property.GetValue(this) : values.TryGetValue(name, out var v) ? v : null;
        }

        public void SetBinding(BindableProperty property, BindingBase binding) => SetBinding(property.PropertyName, (Binding)binding);

        internal void SetBinding(string name, Binding binding)
        {
            bindings[name] = binding;
            binding.Attach(this, name);
        }

        protected virtual bool IsTwoWayByDefault(string name) => false;

        internal bool TwoWay(Binding binding, string name) => binding.Mode == BindingMode.TwoWay || (binding.Mode == BindingMode.Default && IsTwoWayByDefault(name));

        public object BindingContext
        {
            get => bindingContext;
            set { ownBindingContext = value != null; SetInheritedContext(value); }
        }

        internal void InheritContext(object context)
        {
            if (!ownBindingContext)
                SetInheritedContext(context);
        }

        private void SetInheritedContext(object context)
        {
            bindingContext = context;
            OnPropertyChanged(nameof(BindingContext));
            foreach (var binding in bindings.Values.ToList())
                binding.Apply();
            foreach (var child in LogicalChildren.ToList())
                child.InheritContext(context);
        }

        public Style Style
        {
            get => style;
            set { style = value; value?.ApplyTo(this); }
        }

        internal readonly List<BindableObject> LogicalChildren = new List<BindableObject>();

        public Element Parent { get; internal set; }

        internal void Adopt(object child)
        {
            if (child is BindableObject b)
            {
                LogicalChildren.Add(b);
                if (this is Element e) b.Parent = e;
                b.InheritContext(BindingContext);
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public class Element : BindableObject
    {
        public ResourceDictionary Resources { get; set; }
    }

    public abstract class BindingBase
    {
        public BindingMode Mode { get; set; }
    }

    /// <summary>A binding: a dotted path from the target's BindingContext or from Source, kept up to date.</summary>
    public sealed class Binding : BindingBase
    {
        private BindableObject target;
        private string targetName;
        private readonly List<INotifyPropertyChanged> watched = new List<INotifyPropertyChanged>();
        private bool applying;

        /// <summary>
        /// Path segments are plain property names split on dots here, so indexers such as
        /// "Items[0]", which Xamarin.Forms bindings accept, are not read, and this binding has no
        /// Converter or StringFormat.
        /// </summary>
        public string Path { get; set; }
        public object Source { get; set; }

        internal void Attach(BindableObject target, string name)
        {
            this.target = target;
            targetName = name;
            Apply();
        }

        private string[] Segments => string.IsNullOrEmpty(Path) || Path == "." ? new string[0] : Path.Split('.');

        internal void Apply()
        {
            foreach (var w in watched)
                w.PropertyChanged -= OnSourceChanged;
            watched.Clear();
            object current = Source ?? target.BindingContext;
            foreach (var segment in Segments)
            {
                if (current == null) break;
                if (current is INotifyPropertyChanged npc)
                {
                    npc.PropertyChanged += OnSourceChanged;
                    watched.Add(npc);
                }
                current = current.GetType().GetProperty(segment)?.GetValue(current);
            }
            if (Source == null && target.BindingContext == null)
                return;
            applying = true;
            try { target.SetNamed(targetName, current); }
            finally { applying = false; }
        }

        private void OnSourceChanged(object sender, PropertyChangedEventArgs e) => Apply();

        internal void PushBack(object value)
        {
            if (applying || !target.TwoWay(this, targetName))
                return;
            object owner = Source ?? target.BindingContext;
            var segments = Segments;
            for (int i = 0; i < segments.Length - 1 && owner != null; i++)
                owner = owner.GetType().GetProperty(segments[i])?.GetValue(owner);
            var property = owner?.GetType().GetProperty(segments.LastOrDefault() ?? "");
            if (property != null && property.CanWrite)
                property.SetValue(owner, XamlConvert.To(value, property.PropertyType));
        }
    }

    /// <summary>Turns XAML text into the value a property wants.</summary>
    public static class XamlConvert
    {
        public static object To(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            if (value is IProvideValue provider)
                return To(provider.ProvideValue(), type);
            if (type == typeof(string))
                return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (value is string s)
            {
                if (underlying.IsEnum) return Enum.Parse(underlying, s, true);
                if (underlying == typeof(Color)) return Color.FromHex(s);
                if (underlying == typeof(object)) return s;
            }
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying))
                return Convert.ChangeType(value, underlying, System.Globalization.CultureInfo.InvariantCulture);
            return value;
        }
    }

    public interface IProvideValue
    {
        object ProvideValue();
    }
}
