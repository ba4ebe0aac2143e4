using System.Windows;

namespace FileCleaner
{
    public partial class App : Application
    {
    }
}
