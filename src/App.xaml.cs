using System.Windows;

namespace RA3100FileConverterWPF
{
    // App.xamlの相互作用ロジック
    public partial class App : Application
    {
    }
}
