// Stand-in for XF.Material (not served here): the material card and the loading dialog, shown on the console host.
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using XF.Material.Forms.UI.Dialogs.Configurations;

namespace XF.Material.Forms
{
    public static class Material
    {
        /// <summary>
        /// Init does nothing in this stub, while XF.Material's Init sets up its resources for the
        /// app.
        /// </summary>
        public static void Init(Application app) { }
    }
}

namespace XF.Material.Forms.UI
{
    /// <summary>A frame that runs ClickCommand when tapped, if clickable.</summary>
    public class MaterialCard : Frame
    {
        public ICommand ClickCommand { get => Get<ICommand>(); set => Set(value); }
        public bool IsClickable { get => Get(false); set => Set(value); }

        protected override bool OnTapped()
        {
            if (!IsClickable || ClickCommand == null)
                return base.OnTapped();
            if (ClickCommand.CanExecute(null))
                ClickCommand.Execute(null);
            return true;
        }
    }
}

namespace XF.Material.Forms.UI.Dialogs
{
    public interface IMaterialModalPage : IDisposable { }

    public sealed class MaterialDialog
    {
        private sealed class LoadingDialog : IMaterialModalPage
        {
            private readonly IDisposable shown;
            public LoadingDialog(string message) { shown = ConsoleHost.Loading(message); }
            public void Dispose() => shown.Dispose();
        }

        public static MaterialDialog Instance { get; } = new MaterialDialog();

        /// <summary>
        /// The configuration is ignored here, while XF.Material applies its colors and corner
        /// radius to the dialog.
        /// </summary>
        public Task<IMaterialModalPage> LoadingDialogAsync(string message, MaterialLoadingDialogConfiguration configuration = null)
            => Task.FromResult<IMaterialModalPage>(new LoadingDialog(message));
    }
}

namespace XF.Material.Forms.UI.Dialogs.Configurations
{
    public class MaterialLoadingDialogConfiguration
    {
        public Color BackgroundColor { get; set; }
        public Color MessageTextColor { get; set; }
        public Color TintColor { get; set; }
        public float CornerRadius { get; set; }
    }
}
