using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GamingLauncher.Models;
using GamingLauncher.ViewModels;

namespace GamingDnsSetup
{
    /// <summary>
    /// The launcher's window. Everything it shows comes from its MainViewModel; the handlers here
    /// only pass on the keys and clicks that have no command.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly MainViewModel _vm = new();

        public MainWindow()
        {
            InitializeComponent();
            DataContext = _vm;
        }

        /// <summary>
        /// Left and Right step through the library and Ctrl+N adds a game. They are read before
        /// the games strip's ScrollViewer takes the arrows, but not from a text box, and not while
        /// the editor is open.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Handled || _vm.Editor is not null || e.OriginalSource is TextBox)
                return;
            if (e.Key == Key.Left)
                _vm.SelectRelative(-1);
            else if (e.Key == Key.Right)
                _vm.SelectRelative(1);
            else if (e.Key == Key.N && Keyboard.Modifiers == ModifierKeys.Control)
                _vm.OpenNewEditor();
            else
                return;
            e.Handled = true;
        }

        /// <summary>
        /// StatsView's own ScrollViewer takes the wheel even though it has nothing to scroll inside
        /// the Stats page, so the page scrolls before it can.
        /// </summary>
        private void StatsPage_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var page = (ScrollViewer)sender;
            page.ScrollToVerticalOffset(page.VerticalOffset - e.Delta);
            e.Handled = true;
        }

        private void Game_Click(object sender, RoutedEventArgs e) =>
            _vm.SelectedGame = (Game)((FrameworkElement)sender).DataContext;

        private void Language_Click(object sender, RoutedEventArgs e) =>
            _vm.SelectLanguage((OptionItem)((FrameworkElement)sender).DataContext);
    }
}
