// Stand-in for Prism.Forms (not served here): view models, their location, and commands.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public static class ViewModelLocator
    {
        public static readonly BindableProperty AutowireViewModelProperty =
            BindableProperty.CreateAttached("AutowireViewModel", typeof(bool?), typeof(ViewModelLocator));

        /// <summary>The naming convention: Xxx.Views.NamePage is wired to Xxx.ViewModels.NamePageViewModel.</summary>
        internal static Type ViewModelTypeFor(Type view)
            => view.Assembly.GetType(view.FullName.Replace(".Views.", ".ViewModels.") + "ViewModel");
    }
}

namespace Prism.Commands
{
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> execute;
        private Func<bool> canExecute = () => true;

        /// <summary>
        /// A null execute is accepted here and fails only when the command runs, while Prism's
        /// DelegateCommand throws ArgumentNullException in its constructor.
        /// </summary>
        public DelegateCommand(Action<T> execute) { this.execute = execute; }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => canExecute();

        public void Execute(object parameter) => execute((T)parameter);

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>CanExecute follows the observed property, and changes with it.</summary>
        public DelegateCommand<T> ObservesCanExecute(Expression<Func<bool>> canExecuteExpression)
        {
            canExecute = canExecuteExpression.Compile();
            // Only the owner of the last member, as it stands at this call, is watched, while
            // Prism's property observer follows every property along the expression.
            var member = (MemberExpression)canExecuteExpression.Body;
            if (Expression.Lambda(member.Expression).Compile().DynamicInvoke() is INotifyPropertyChanged owner)
                owner.PropertyChanged += (s, e) => { if (e.PropertyName == member.Member.Name) RaiseCanExecuteChanged(); };
            return this;
        }
    }

    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action execute) : base(_ => execute()) { }

        public new DelegateCommand ObservesCanExecute(Expression<Func<bool>> canExecuteExpression)
        {
            base.ObservesCanExecute(canExecuteExpression);
            return this;
        }
    }
}
