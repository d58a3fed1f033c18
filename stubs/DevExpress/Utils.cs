// Replacement of DevExpress over WinForms: DevExpress.Utils (tool tips over System.Windows.Forms.ToolTip,
// appearance settings applied to the owning WinForms control) and DevExpress.LookAndFeel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils {
    public enum HorzAlignment { Default, Center, Far }

    public enum ToolTipLocation { Fixed, RightBottom }

    /// <summary>Colours and text options; every change is applied to the owning control.</summary>
    public class AppearanceObject {
        private readonly Action m_Changed;
        private Color m_ForeColor = Color.Empty;
        private Color m_BackColor = Color.Empty;

        internal AppearanceObject(Action changed) {
            m_Changed = changed;
            Options = new AppearanceOptions(changed);
            TextOptions = new TextOptions(changed);
        }

        public Color ForeColor { get { return m_ForeColor; } set { m_ForeColor = value; m_Changed(); } }
        public Color BackColor { get { return m_BackColor; } set { m_BackColor = value; m_Changed(); } }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }

        internal ContentAlignment LabelAlignment {
            get {
                if (!Options.UseTextOptions) return ContentAlignment.TopLeft;
                switch (TextOptions.HAlignment) {
                    case HorzAlignment.Far: return ContentAlignment.TopRight;
                    case HorzAlignment.Center: return ContentAlignment.TopCenter;
                    default: return ContentAlignment.TopLeft;
                }
            }
        }

        internal HorizontalAlignment TextBoxAlignment {
            get {
                if (!Options.UseTextOptions) return HorizontalAlignment.Left;
                switch (TextOptions.HAlignment) {
                    case HorzAlignment.Far: return HorizontalAlignment.Right;
                    case HorzAlignment.Center: return HorizontalAlignment.Center;
                    default: return HorizontalAlignment.Left;
                }
            }
        }

        /// <summary>Sets the control's colours (Color.Empty gives back the default colour).</summary>
        internal void ApplyColors(Control control) {
            control.ForeColor = m_ForeColor;
            if (Options.UseBackColor) control.BackColor = m_BackColor;
        }
    }

    public class AppearanceOptions {
        private readonly Action m_Changed;
        private bool m_UseBackColor, m_UseTextOptions;
        internal AppearanceOptions(Action changed) { m_Changed = changed; }
        public bool UseBackColor { get { return m_UseBackColor; } set { m_UseBackColor = value; m_Changed(); } }
        public bool UseTextOptions { get { return m_UseTextOptions; } set { m_UseTextOptions = value; m_Changed(); } }
    }

    public class TextOptions {
        private readonly Action m_Changed;
        private HorzAlignment m_HAlignment;
        internal TextOptions(Action changed) { m_Changed = changed; }
        public HorzAlignment HAlignment { get { return m_HAlignment; } set { m_HAlignment = value; m_Changed(); } }
    }

    public class ToolTipItem {
        public string Text { get; set; }
    }

    public class ToolTipItemCollection : List<ToolTipItem> {
        public ToolTipItem Add(string text) {
            var item = new ToolTipItem { Text = text };
            Add(item);
            return item;
        }
    }

    public class SuperToolTip {
        public SuperToolTip() { Items = new ToolTipItemCollection(); }
        public ToolTipItemCollection Items { get; private set; }
        internal string Text {
            get {
                var lines = new List<string>();
                foreach (var item in Items) if (!string.IsNullOrEmpty(item.Text)) lines.Add(item.Text);
                return string.Join(Environment.NewLine, lines);
            }
        }
    }

    public class ToolTipControllerShowEventArgs : EventArgs {
        public ToolTipLocation ToolTipLocation { get; set; }
        public SuperToolTip SuperTip { get; set; }
    }

    /// <summary>
    /// A WinForms ToolTip: shows the super tips of the controls that name it and, through
    /// ShowHint/HideHint, the help of the highlighted menu item (next to that item).
    /// </summary>
    public class ToolTipController : ToolTip {
        private static ToolTipController s_Default;
        private IWin32Window m_HintWindow;

        public ToolTipController() { }
        public ToolTipController(IContainer container) : base(container) { }

        /// <summary>Used by controls and bar managers that name no controller.</summary>
        internal static ToolTipController DefaultController { get { return s_Default ?? (s_Default = new ToolTipController()); } }

        /// <summary>The menu item the next hint belongs to, and the form of its menu (set by the bar manager).</summary>
        internal ToolStripItem HintAnchor { get; set; }
        internal Form HintForm { get; set; }

        /// <summary>Shows the hint beside the highlighted menu item, else near the mouse pointer.</summary>
        public void ShowHint(ToolTipControllerShowEventArgs args) {
            HideHint();
            string text = args.SuperTip == null ? null : args.SuperTip.Text;
            // The hint is placed relative to a form (the menu itself is no form).
            Form window = HintForm ?? Form.ActiveForm;
            if (string.IsNullOrEmpty(text) || window == null) return;
            Point screen;
            if (HintAnchor != null && HintAnchor.Owner != null && HintAnchor.Owner.Visible) {
                Rectangle bounds = HintAnchor.Bounds;
                screen = HintAnchor.Owner.PointToScreen(args.ToolTipLocation == ToolTipLocation.RightBottom
                    ? new Point(bounds.Right + 2, bounds.Bottom)
                    : new Point(bounds.Right + 2, bounds.Top));
            } else {
                screen = Cursor.Position + new Size(16, 16);
            }
            Show(text, window, window.PointToClient(screen), AutoPopDelay);
            m_HintWindow = window;
        }

        public void HideHint() {
            if (m_HintWindow == null) return;
            Hide(m_HintWindow);
            m_HintWindow = null;
        }
    }
}

namespace DevExpress.LookAndFeel {
    /// <summary>The application's look and feel: the skin name chosen for the host's theme.</summary>
    public class UserLookAndFeel {
        private static readonly UserLookAndFeel s_Default = new UserLookAndFeel();
        public static UserLookAndFeel Default { get { return s_Default; } }
        public string SkinName { get; set; }
    }
}
