// Stand-in for Prism.Forms (not served here): the application base, its container and page navigation.
// The container's work is handed to Microsoft.Extensions.DependencyInjection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace Prism
{
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }

    public abstract class PrismApplicationBase : Application
    {
        private readonly ContainerRegistry registry = new ContainerRegistry();

        protected PrismApplicationBase(IPlatformInitializer initializer)
        {
            // Only IPageDialogService is registered ahead of the app's types here, while Prism's
            // application also puts its navigation, event aggregator and other services in the
            // container.
            registry.Services.AddSingleton<IPageDialogService, PageDialogService>();
            initializer?.RegisterTypes(registry);
            RegisterTypes(registry);
            registry.Provider = registry.Services.BuildServiceProvider();
            var navigation = new PageNavigationService(registry, null);
            NavigationService = navigation;
            ConsoleHost.Back = navigation.GoBackFromTopAsync;
            OnInitialized();
        }

        protected INavigationService NavigationService { get; }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();
    }

    public abstract class PrismApplication : PrismApplicationBase
    {
        protected PrismApplication(IPlatformInitializer initializer = null) : base(initializer) { }
    }
}

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        IContainerRegistry RegisterForNavigation<TView>(string name = null) where TView : Page;
        IContainerRegistry RegisterForNavigation<TView, TViewModel>(string name = null) where TView : Page where TViewModel : class;
    }

    internal sealed class ContainerRegistry : IContainerRegistry
    {
        public readonly IServiceCollection Services = new ServiceCollection();
        public readonly Dictionary<string, (Type View, Type ViewModel)> Pages = new Dictionary<string, (Type, Type)>();
        public IServiceProvider Provider;

        public IContainerRegistry RegisterForNavigation<TView>(string name = null) where TView : Page
        {
            Pages[name ?? typeof(TView).Name] = (typeof(TView), null);
            return this;
        }

        public IContainerRegistry RegisterForNavigation<TView, TViewModel>(string name = null) where TView : Page where TViewModel : class
        {
            Pages[name ?? typeof(TView).Name] = (typeof(TView), typeof(TViewModel));
            return this;
        }
    }
}

namespace Prism.Navigation
{
    public interface INavigationParameters
    {
        void Add(string key, object value);
        bool ContainsKey(string key);
        object this[string key] { get; }
    }

    /// <summary>
    /// A key added twice throws here, as this is a Dictionary, while Prism's navigation parameters
    /// keep a list of entries and accept repeated keys.
    /// </summary>
    public class NavigationParameters : Dictionary<string, object>, INavigationParameters
    {
        public new object this[string key] => TryGetValue(key, out var value) ? value : null;
    }

    public interface INavigationResult
    {
        bool Success { get; }
        Exception Exception { get; }
    }

    public interface INavigationService
    {
        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null);
        Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null);
        Task<INavigationResult> GoBackToRootAsync(INavigationParameters parameters = null);
    }

    public interface IInitialize
    {
        void Initialize(INavigationParameters parameters);
    }

    public interface INavigationAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);
        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface IDestructible
    {
        void Destroy();
    }

    /// <summary>The navigation service of one page (or of the application, before any page).</summary>
    internal sealed class PageNavigationService : INavigationService
    {
        private sealed class Result : INavigationResult
        {
            public bool Success { get; set; }
            public Exception Exception { get; set; }
        }

        /// <summary>The container's services, with the navigation service of the page being built.</summary>
        private sealed class PageServices : IServiceProvider
        {
            private readonly IServiceProvider services;
            private readonly INavigationService navigation;
            public PageServices(IServiceProvider services, INavigationService navigation) { this.services = services; this.navigation = navigation; }
            public object GetService(Type type)
                => type == typeof(INavigationService) ? navigation : type == typeof(IServiceProviderIsService) ? null : services.GetService(type);
        }

        private readonly ContainerRegistry registry;
        private readonly Page page;

        public PageNavigationService(ContainerRegistry registry, Page page)
        {
            this.registry = registry;
            this.page = page;
        }

        private static NavigationPage Stack => Application.Current.MainPage as NavigationPage;

        private Page Create(string name)
        {
            if (!registry.Pages.TryGetValue(name, out var entry))
                throw new InvalidOperationException($"No page registered for navigation with the name '{name}'");
            var view = (Page)ActivatorUtilities.CreateInstance(registry.Provider, entry.View);
            var autowire = view.GetValue(ViewModelLocator.AutowireViewModelProperty) as bool?;
            if (view.BindingContext == null && autowire != false)
            {
                var viewModelType = entry.ViewModel ?? ViewModelLocator.ViewModelTypeFor(entry.View);
                if (viewModelType != null)
                    view.BindingContext = ActivatorUtilities.CreateInstance(new PageServices(registry.Provider, new PageNavigationService(registry, view)), viewModelType);
            }
            return view;
        }

        private static void Each<T>(Page target, Action<T> action)
        {
            if (target?.BindingContext is T aware)
                action(aware);
        }

        public async Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null)
        {
            parameters ??= new NavigationParameters();
            try
            {
                // Leading slashes are trimmed, so an absolute path is not told apart from a
                // relative one, and outside a NavigationPage root only the first segment is used;
                // Prism resets the main page for a path starting with '/' and navigates through
                // every segment. For example, "MainPage/Detail" here only pushes MainPage onto the
                // current stack.
                var segments = name.Trim('/').Split('/');
                if (segments[0] == nameof(NavigationPage) && (page == null || segments.Length > 1))
                {
                    var root = (NavigationPage)Create(segments[0]);
                    foreach (var segment in segments.Skip(1))
                        root.Push(Prepare(Create(segment), parameters));
                    Application.Current.MainPage = root;
                    Each<INavigationAware>(root.CurrentPage, a => a.OnNavigatedTo(parameters));
                }
                else
                {
                    var next = Prepare(Create(segments[0]), parameters);
                    var previous = Stack.CurrentPage;
                    Stack.Push(next);
                    Each<INavigationAware>(previous, a => a.OnNavigatedFrom(parameters));
                    Each<INavigationAware>(next, a => a.OnNavigatedTo(parameters));
                }
                await Task.Yield();
                return new Result { Success = true };
            }
            catch (Exception e)
            {
                Console.WriteLine($"[error] {e.GetType().Name}: {e.Message}");
                return new Result { Exception = e };
            }
        }

        private static Page Prepare(Page next, INavigationParameters parameters)
        {
            Each<IInitialize>(next, a => a.Initialize(parameters));
            return next;
        }

        private static async Task<INavigationResult> PopAsync(int keep, INavigationParameters parameters)
        {
            parameters ??= new NavigationParameters();
            if (Stack == null || Stack.Stack.Count <= keep)
                return new Result();
            Each<INavigationAware>(Stack.CurrentPage, a => a.OnNavigatedFrom(parameters));
            while (Stack.Stack.Count > keep)
                Each<IDestructible>(Stack.Pop(), a => a.Destroy());
            Each<INavigationAware>(Stack.CurrentPage, a => a.OnNavigatedTo(parameters));
            await Task.Yield();
            return new Result { Success = true };
        }

        public Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null)
            => PopAsync(Stack.Stack.IndexOf(page), parameters);

        public Task<INavigationResult> GoBackToRootAsync(INavigationParameters parameters = null) => PopAsync(1, parameters);

        /// <summary>The device's back button: leaves the page on top.</summary>
        public Task GoBackFromTopAsync() => PopAsync(Stack.Stack.Count - 1, null);
    }
}

namespace Prism.Services
{
    public interface IPageDialogService
    {
        Task DisplayAlertAsync(string title, string message, string cancelButton);
        Task<bool> DisplayAlertAsync(string title, string message, string acceptButton, string cancelButton);
    }

    internal sealed class PageDialogService : IPageDialogService
    {
        public Task DisplayAlertAsync(string title, string message, string cancelButton)
            => Application.Current.MainPage.DisplayAlert(title, message, cancelButton);

        public Task<bool> DisplayAlertAsync(string title, string message, string acceptButton, string cancelButton)
            => Application.Current.MainPage.DisplayAlert(title, message, acceptButton, cancelButton);
    }
}

namespace Prism.Common
{
    /// <summary>Prism's helper namespace; the app imports it without using its members.</summary>
    internal static class PageUtilities { }
}
