// Stand-in for Xamarin.Forms (not served here): the pages, views and resources the app's XAML uses.
// Nothing is drawn: the console host reads this tree as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms.Xaml;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>A list whose items become logical children of its owner.</summary>
    public sealed class ElementCollection<T> : Collection<T>
    {
        private readonly BindableObject owner;
        internal ElementCollection(BindableObject owner) { this.owner = owner; }
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            owner.Adopt(item);
        }
    }

    public class VisualElement : Element
    {
        public bool IsVisible { get => Get(true); set => Set(value); }
        public bool IsEnabled { get => Get(true); set => Set(value); }
    }

    public class View : VisualElement
    {
        private ElementCollection<TapGestureRecognizer> gestures;
        public IList<TapGestureRecognizer> GestureRecognizers => gestures ??= new ElementCollection<TapGestureRecognizer>(this);

        /// <summary>A tap from the console host; true when this view took it.</summary>
        protected internal virtual bool OnTapped()
        {
            var gesture = gestures?.FirstOrDefault(g => g.Command != null);
            if (gesture != null && gesture.Command.CanExecute(gesture.CommandParameter))
                gesture.Command.Execute(gesture.CommandParameter);
            return gesture != null;
        }
    }

    [ContentProperty("Content")]
    public class ContentView : View
    {
        public View Content { get => Get<View>(); set { Set(value); Adopt(value); } }
    }

    public class Frame : ContentView { }
    public class ScrollView : ContentView { }
    public class BoxView : View { }
    public class ContentPresenter : View { }

    [ContentProperty("Children")]
    public class Layout : View
    {
        private ElementCollection<View> children;
        public IList<View> Children => children ??= new ElementCollection<View>(this);
    }

    public class StackLayout : Layout { }

    public class Grid : Layout
    {
        public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
        public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();
    }

    public class RowDefinition : BindableObject { }
    public class ColumnDefinition : BindableObject { }

    public class Label : View
    {
        public string Text { get => Get<string>(); set => Set(value); }
        public FormattedString FormattedText { get => Get<FormattedString>(); set { Set(value); Adopt(value); } }
    }

    [ContentProperty("Spans")]
    public class FormattedString : Element
    {
        private ElementCollection<Span> spans;
        public IList<Span> Spans => spans ??= new ElementCollection<Span>(this);
        public override string ToString() => string.Concat(Spans.Select(s => s.Text));
    }

    public class Span : Element
    {
        public string Text { get => Get<string>(); set => Set(value); }
    }

    public class Image : View
    {
        public string Source { get => Get<string>(); set => Set(value); }
    }

    public class Button : View
    {
        public string Text { get => Get<string>(); set => Set(value); }
        public ICommand Command { get => Get<ICommand>(); set => Set(value); }
        public object CommandParameter { get => Get<object>(); set => Set(value); }

        protected internal override bool OnTapped()
        {
            if (Command?.CanExecute(CommandParameter) == true)
                Command.Execute(CommandParameter);
            return true;
        }
    }

    public class ImageButton : Button
    {
        public string Source { get => Get<string>(); set => Set(value); }
    }

    public class Entry : View
    {
        public string Text { get => Get<string>(); set => Set(value); }
        public string Placeholder { get => Get<string>(); set => Set(value); }
        protected override bool IsTwoWayByDefault(string name) => name == nameof(Text);
    }

    public class SearchBar : Entry { }

    public class WebView : View
    {
        public string Source { get => Get<string>(); set => Set(value); }
    }

    public class TapGestureRecognizer : Element
    {
        public ICommand Command { get => Get<ICommand>(); set => Set(value); }
        public object CommandParameter { get => Get<object>(); set => Set(value); }
    }

    [ContentProperty("View")]
    public class ViewCell : Element
    {
        public View View { get => Get<View>(); set { Set(value); Adopt(value); } }
    }

    /// <summary>Template content is kept as XAML and built only when used.</summary>
    public class DataTemplate
    {
        internal XamlLoader.Deferred Content { get; set; }
        public object CreateContent() => Content.Build();
    }

    public class ControlTemplate : DataTemplate { }

    /// <summary>A list: one row a item, built from ItemTemplate with the item as its BindingContext.</summary>
    public class ListView : View
    {
        public IEnumerable ItemsSource { get => Get<IEnumerable>(); set => Set(value); }
        public DataTemplate ItemTemplate { get => Get<DataTemplate>(); set => Set(value); }
        public object SelectedItem { get => Get<object>(); set => Set(value); }

        protected virtual IEnumerable Items => ItemsSource;
        protected virtual DataTemplate Template => ItemTemplate;

        /// <summary>The rows as they stand: each item with the view built for it.</summary>
        public IEnumerable<(object Item, BindableObject View)> Rows()
        {
            foreach (var item in Items?.Cast<object>().ToList() ?? new List<object>())
            {
                var view = (BindableObject)Template.CreateContent();
                view.BindingContext = item;
                yield return (item, view);
            }
        }

        /// <summary>
        /// Tapping only sets SelectedItem here, while Xamarin.Forms' ListView also raises
        /// ItemTapped, and ItemSelected when the selection changes.
        /// </summary>
        public virtual void Tap(object item) => SelectedItem = item;
    }

    [ContentProperty("Content")]
    public class Page : VisualElement
    {
        public string Title { get => Get<string>(); set => Set(value); }

        /// <summary>
        /// Alerts go to the console host here instead of a platform dialog.
        /// </summary>
        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
            => ConsoleHost.Alert(title, message, accept, cancel);

        public Task DisplayAlert(string title, string message, string cancel)
            => ConsoleHost.Alert(title, message, null, cancel);
    }

    public class ContentPage : Page
    {
        public View Content { get => Get<View>(); set { Set(value); Adopt(value); } }
    }

    /// <summary>A stack of pages; the top one is shown.</summary>
    public class NavigationPage : Page
    {
        public List<Page> Stack { get; } = new List<Page>();
        public Page CurrentPage => Stack.LastOrDefault();

        public void Push(Page page)
        {
            Stack.Add(page);
            page.Parent = this;
        }

        /// <summary>
        /// Pop here removes the top page even when it is the only one, and throws on an empty
        /// stack, while Xamarin.Forms' PopAsync leaves the root page in place.
        /// </summary>
        public Page Pop()
        {
            var page = CurrentPage;
            Stack.RemoveAt(Stack.Count - 1);
            return page;
        }
    }

    public class Application : Element
    {
        private Page mainPage;

        public Application()
        {
            Current = this;
            Resources = new ResourceDictionary();
        }

        public static Application Current { get; set; }

        public Page MainPage { get => mainPage; set { mainPage = value; if (value != null) value.Parent = this; } }
    }

    /// <summary>Resources by key, with merged dictionaries searched after its own.</summary>
    public class ResourceDictionary : IEnumerable
    {
        private readonly Dictionary<string, object> items = new Dictionary<string, object>();

        public ICollection<ResourceDictionary> MergedDictionaries { get; } = new List<ResourceDictionary>();

        public void Add(string key, object value) => items[key] = value;

        public void Add(Style implicitStyle) => items[implicitStyle.TargetType.FullName] = implicitStyle;

        public void Add(ResourceDictionary merged) => MergedDictionaries.Add(merged);

        public bool TryGetValue(string key, out object value)
        {
            if (items.TryGetValue(key, out value))
                return true;
            foreach (var merged in MergedDictionaries.Reverse())
                if (merged.TryGetValue(key, out value))
                    return true;
            return false;
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    [ContentProperty("Setters")]
    public class Style
    {
        public Type TargetType { get; set; }
        public IList<Setter> Setters { get; } = new List<Setter>();

        internal void ApplyTo(BindableObject target)
        {
            foreach (var setter in Setters.Where(s => !target.LocalValues.Contains(s.Property)))
                target.SetNamed(setter.Property, setter.Value);
        }
    }

    public class Setter
    {
        public string Property { get; set; }
        public object Value { get; set; }
    }

    public static class Device
    {
        public const string Android = "Android";
        public const string iOS = "iOS";
        /// <summary>The stand-in device: an Android phone.</summary>
        public static string RuntimePlatform => Android;
    }

    public class OnIdiom<T> : IProvideValue
    {
        public T Phone { get; set; }
        public T Tablet { get; set; }
        /// <summary>
        /// This is always the Phone value here, while Xamarin.Forms picks the value for the
        /// device's idiom, such as Tablet on a tablet.
        /// </summary>
        public object ProvideValue() => Phone;
        public static implicit operator T(OnIdiom<T> onIdiom) => onIdiom.Phone;
    }

    [ContentProperty("Platforms")]
    public class OnPlatform<T> : IProvideValue
    {
        public IList<On> Platforms { get; } = new List<On>();
        /// <summary>
        /// When no On entry lists Android, ProvideValue gives null, while Xamarin.Forms' OnPlatform
        /// also has a Default value for that case.
        /// </summary>
        public object ProvideValue() => XamlConvert.To(Platforms.FirstOrDefault(p => p.Platform.Split(',').Select(x => x.Trim()).Contains(Device.RuntimePlatform))?.Value, typeof(T));
        public static implicit operator T(OnPlatform<T> onPlatform) => (T)onPlatform.ProvideValue();
    }

    public class On
    {
        public string Platform { get; set; }
        public object Value { get; set; }
    }

    public sealed class Command : ICommand
    {
        private readonly Action<object> execute;
        public Command(Action execute) { this.execute = _ => execute(); }
        public Command(Action<object> execute) { this.execute = execute; }
        /// <summary>
        /// Handlers added to CanExecuteChanged are dropped and CanExecute is always true here,
        /// while Xamarin.Forms' Command also takes a canExecute function and raises the event from
        /// ChangeCanExecute.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => execute(parameter);
    }

    public struct Color
    {
        public string Hex { get; private set; }
        /// <summary>
        /// Only the hex text is kept here, upper-cased without '#', so "#fff" and "#FFFFFF" give
        /// unequal colors; Xamarin.Forms parses the text into red, green, blue and alpha and treats
        /// both as white.
        /// </summary>
        public static Color FromHex(string hex) => new Color { Hex = hex.TrimStart('#').ToUpperInvariant() };
        public static Color White => FromHex("FFFFFF");
    }
}

namespace Xamarin.Forms.PlatformConfiguration
{
    /// <summary>The iOS platform marker.</summary>
    public sealed class iOS { }
}

namespace Xamarin.Forms.PlatformConfiguration.iOSSpecific
{
    public static class Page
    {
        public static readonly BindableProperty UseSafeAreaProperty = BindableProperty.CreateAttached("UseSafeArea", typeof(bool), typeof(Page), false);
    }

    public static class Application
    {
        public static readonly BindableProperty EnableAccessibilityScalingForNamedFontSizesProperty =
            BindableProperty.CreateAttached("EnableAccessibilityScalingForNamedFontSizes", typeof(bool), typeof(Application), true);
    }
}

namespace Xamarin.Forms.Xaml
{
    public enum XamlCompilationOptions { Skip = 1, Compile = 2 }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly | AttributeTargets.Module)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions options) { XamlCompilationOptions = options; }
        public XamlCompilationOptions XamlCompilationOptions { get; set; }
    }
}
