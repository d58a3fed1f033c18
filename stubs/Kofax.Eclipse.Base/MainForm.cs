// Stand-in for the capture host's main window (namespace MainForm): only the theme that the
// connector reads from it. The host program itself is not rebuilt.
namespace MainForm
{
    public class MainWindow : System.Windows.Forms.Form
    {
        public ThemesManager ThemesManager { get; } = new ThemesManager();
    }

    public class ThemesManager
    {
        public Theme CurrentTheme { get; set; } = new Theme();
    }

    public class Theme
    {
        public string Name { get; set; } = string.Empty;
    }
}
