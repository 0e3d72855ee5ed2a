/*
 * Code-behind for the stats view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace GamingLauncher.Views;

public partial class StatsView : UserControl
{
    public StatsView() => InitializeComponent();
}
