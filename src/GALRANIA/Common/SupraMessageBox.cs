using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace GALRANIA.Common
{
  /// <summary>
  /// A Yes/No question shown above every other window: during a release the connector has no
  /// window of its own and the host's may be hidden. Callers go on only on Yes.
  /// </summary>
  internal static class SupraMessageBox
  {
    /// <summary>
    /// lookAndFeel is the skin the caller chose with Utilities.SetThemeName; the box itself is a
    /// standard Windows Forms message box.
    /// </summary>
    internal static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption)
    {
      using (Form owner = new Form())
      {
        // An invisible top-most owner keeps the box in front.
        owner.TopMost = true;
        owner.ShowInTaskbar = false;
        owner.FormBorderStyle = FormBorderStyle.None;
        owner.StartPosition = FormStartPosition.CenterScreen;
        owner.Size = new Size(1, 1);
        owner.Opacity = 0;
        owner.Show();
        return MessageBox.Show(owner, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
      }
    }
  }
}
