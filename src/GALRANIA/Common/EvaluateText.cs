/*
 * Converts between three forms of template text built from option tags. In the display form each
 * tag shows its option's ShowValue or Value. In the stored form each tag sits between double
 * quotes. The evaluated form holds the computed values. A subclass supplies the options, a label,
 * the syntax style and each tag's value. Localize and Normalize map between the stored and display
 * forms, Tags and Evaluate split the stored form, and UpdateMenu fills a popup menu whose buttons
 * carry an option copy that UpdateText and ToolTip read back.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors;

namespace GALRANIA.Common {
    #region class EvaluateText ------------------------------------------------
    /// <summary>
    /// Replaces evaluate tags (beginning with '<' character) with the corresponding text options.
    /// </summary>
    internal abstract class EvaluateText {
        #region members -----------------------------------------------
        ///<summary>
        /// Possible styles for text evaluation.
        ///</summary>
        internal enum Syntax { Text, WindowsPath, UnixPath }

        internal abstract string Label();
        /// <summary>
        /// UpdateMenu and Localize walk these options in order, while Normalize walks them from
        /// last to first.
        /// </summary>
        internal abstract EvaluateOption[] Options();

        /// <summary>
        /// WindowsPath turns '/' into '\\', UnixPath does the reverse, and Text leaves separators
        /// as they are.
        /// </summary>
        internal abstract Syntax SyntaxCheck();
        /// <summary>
        /// Returns null when the tag cannot be evaluated. UpdateMenu treats that as a setup error
        /// and Evaluate throws on it. allowAllFields is true only in UpdateMenu's check.
        /// </summary>
        internal abstract string OptionValue(string tag, bool allowAllFields);
        #endregion
        #region Menus -------------------------------------------------
        #region ---------------------------------- UpdateMenu
        internal void UpdateMenu(PopupMenu menu, ItemClickEventHandler clickHandler) {
            // Same as the three-argument form with an empty list of index field names.
            UpdateMenu(menu, clickHandler, new List<string>());
        } // UpdateMenu

        internal void UpdateMenu(PopupMenu menu, ItemClickEventHandler clickHandler, List<string> indexFieldNames) {
            // This check runs only when a menu is given. Every tagged option must evaluate with
            // allowAllFields true, so a broken option fails while the menu is built rather than on
            // click.
            if (menu != null) {
                foreach (EvaluateOption option in Options()) {
                    if (!string.IsNullOrEmpty(option.Tag) && OptionValue(option.Tag, true) == null) {
                        throw new Exception(string.Format("Setup menu {0}: option {1} can't be evaluated", Label(), option.Tag));
                    }
                }
            }

            // Index 0 holds the current first-level submenu and index 1 its second-level submenu.
            // They are reused only while consecutive options carry the same captions, so a Menu
            // name that returns after a different one gets a new submenu.
            BarSubItem[] subItem = new BarSubItem[2];
            bool beginGroup = false;
            int id = 0;
            int indexValueId = -1;
            foreach (EvaluateOption option in Options()) {
                // Options with a negative Id are never shown. One with an empty tag acts as a
                // separator, so the next shown entry starts a new group.
                if (option.Id < 0) {
                    beginGroup |= string.IsNullOrEmpty(option.Tag); // could be a menu separator
                    continue;
                }
                // A Value of a single backslash is offered only in Text syntax.
                if (("\\" == option.Value) && (Syntax.Text != SyntaxCheck())) continue;
                // Shown options are renumbered from 0 in menu order, and that number becomes the
                // button Id.
                option.Id = id++;
                option.UpdateShow(indexFieldNames);
                // Records the Id of the index value option, under either tag checked here, so
                // Caption can use it for this option and later ones. Options before it get -1.
                if ("<IndexValue1>" == option.Tag || "<çàùexValue1>" == option.Tag) {
                    indexValueId = option.Id;
                }
                string caption = option.Caption(indexValueId, indexFieldNames);
                string value = option.Value;
                switch (SyntaxCheck()) {
                    case Syntax.WindowsPath:
                        caption = caption.Replace('/', '\\');
                        value = value.Replace('/', '\\');
                        break;
                    case Syntax.UnixPath:
                        caption = caption.Replace('\\', '/');
                        value = value.Replace('\\', '/');
                        break;
                }
                // Without a menu, handler or caption no button is made, but the option still keeps
                // its new Id.
                if (menu != null && clickHandler != null && !string.IsNullOrEmpty(caption)) {
                    var button = new BarButtonItem(menu.Manager, caption) {
                        Id = option.Id,
                        Tag = new EvaluateOption(option, value)
                    };
                    button.ItemClick += clickHandler;
                    if (string.IsNullOrEmpty(option.Menu)) { // in the root menu
                        menu.ItemLinks.Add(button, beginGroup);
                    } else if (string.IsNullOrEmpty(option.SubMenu)) { // one level submenu
                        if (subItem[0] == null || subItem[0].Caption != option.Menu) {
                            subItem[0] = new BarSubItem(menu.Manager, option.Menu);
                            subItem[1] = null; // second level not used
                            menu.ItemLinks.Add(subItem[0], beginGroup);
                        }
                        subItem[0].ItemLinks.Add(button);
                    } else { // two levels submenu
                        // The first-level submenu of this option's Menu is opened here when an
                        // option of another Menu, or none, came before. Consecutive options with
                        // the same SubMenu share it.
                        if (subItem[0] == null || subItem[0].Caption != option.Menu) {
                            subItem[0] = new BarSubItem(menu.Manager, option.Menu);
                            subItem[1] = null;
                            menu.ItemLinks.Add(subItem[0], beginGroup);
                        }
                        if (subItem[1] == null || subItem[1].Caption != option.SubMenu) {
                            subItem[1] = new BarSubItem(menu.Manager, option.SubMenu);
                            subItem[0].ItemLinks.Add(subItem[1]);
                        }
                        subItem[1].ItemLinks.Add(button);
                    }
                }
                // Cleared after each shown option, so a separator applies only to the next one,
                // even when that one made no button.
                beginGroup = false;
            }
        } // UpdateMenu
        #endregion
        #region ---------------------------------- Localize and normalize
        /// <summary>
        /// This tag stands for a literal double quote. OptionValue answers it with '"' without
        /// asking the subclass.
        /// </summary>
        private static readonly string quote = "<Quote>";

        internal string Localize(string text) {
            // Stored-form quotes are delimiters, so all of them are dropped first. Only then does
            // <Quote> become a real quote.
            string localizedText = text.Replace("\"", "").Replace(quote, "\""); // replace all <Quote> by " character
            foreach (var option in Options()) {
                if (!string.IsNullOrEmpty(option.Tag)) {
                    // When ShowValue is set it wins, because the tag is already gone by the time
                    // the Value replacement runs.
                    if (!string.IsNullOrEmpty(option.ShowValue)) { localizedText = localizedText.Replace(option.Tag, option.ShowValue); }
                    localizedText = localizedText.Replace(option.Tag, option.Value);
                }
            }
            switch (SyntaxCheck()) {
                case Syntax.WindowsPath:
                    return localizedText.Replace('/', '\\');
                case Syntax.UnixPath:
                    return localizedText.Replace('\\', '/');
            }
            return localizedText; // EvaluateText.Syntax.Text
        }

        /// <summary>
        /// Reverses Localize. Example with tag &lt;X&gt;, Value V and no ShowValue: a V b becomes a
        /// "&lt;X&gt;" b, and the outer quotes then make it "a "&lt;X&gt;" b".
        /// </summary>
        internal string Normalize(string localizedText) {
            if (string.IsNullOrEmpty(localizedText)) { return string.Empty; }
            // Display text may hold no double quote, since quotes delimit tags in the stored form.
            if (-1 != localizedText.IndexOf('"')) { throw new Exception(); }

            string text = localizedText;
            text = text.Replace("\"", "\"<Quote>\""); // replace all " characters by <Quote> string
            // Values are replaced from the last option to the first. When one value contains
            // another, this order decides which tag wins.
            for (int o = Options().Length; --o >= 0; ) {
                var option = Options()[o];
                if (!string.IsNullOrEmpty(option.Tag)) {
                    if (!string.IsNullOrEmpty(option.ShowValue)) { text = text.Replace(option.ShowValue, string.Format("\"{0}\"", option.Tag)); }
                    text = text.Replace(option.Value, string.Format("\"{0}\"", option.Tag));
                }
            }
            // Display text opening with '{' whose replacement starts with a tag gets no empty
            // leading literal; otherwise the first literal's opening quote is added. The closing
            // side is handled the same way with '}'.
            if (localizedText.StartsWith("{") && text.StartsWith("\"<")) { text = text.Substring(1); } else { text = "\"" + text; }
            if (localizedText.EndsWith("}") && text.EndsWith(">\"")) { text = text.Substring(0, text.Length - 1); } else { text += "\""; }
            // Adjacent tags would leave an empty literal between them. Removing it gives "<A><B>",
            // which Tags and Evaluate split apart again.
            text = text.Replace(">\"\"<", "><");
            // A '{' left after replacement was not part of any option value, and the text is
            // rejected.
            if (text.Contains("{")) { throw new Exception(); }
            return text;
        }
        #endregion
        #endregion

        #region text ---------------------------------------------------------------
        #region ---------------------------------- UpdateText
        /// <summary>
        /// Inserts the clicked option's ShowValue, or its Value when that is empty, over the
        /// current selection. When both are empty the whole text is cleared.
        /// </summary>
        internal static void UpdateText(TextEdit textControl, BarItem button) {
            string text = ((EvaluateOption)button.Tag).ShowValue;
            if (string.IsNullOrEmpty(text)) { text = ((EvaluateOption)button.Tag).Value; }
            if (string.IsNullOrEmpty(text)) { textControl.Text = string.Empty; return; }
            textControl.SelectedText = text;
        } // UpdateText
        #endregion
        #region ---------------------------------- ToolTip
        internal static void ToolTip(BarManager barManager, BarItemLink buttonLink) {
            // Help is shown only for links inside a menu whose item carries an option. In every
            // other case any open hint is hidden.
            string help = ((buttonLink == null) || !buttonLink.IsLinkInMenu || (buttonLink.Item.Tag == null)) ? string.Empty : ((EvaluateOption)buttonLink.Item.Tag).Help;
            if (string.IsNullOrEmpty(help)) {
                barManager.GetToolTipController().HideHint();
                return;
            }
            var hint = new ToolTipControllerShowEventArgs() {
                ToolTipLocation = ToolTipLocation.RightBottom,
                SuperTip = new SuperToolTip()
            };
            hint.SuperTip.Items.Add(help);

            barManager.GetToolTipController().ShowHint(hint);
        } // ShowToolTip
        #endregion
        #region ---------------------------------- Evaluate
        /// <summary>
        /// Returns the tags of stored-form text in order. These are the odd-positioned tokens of
        /// the split below; literals are dropped and empty text gives no tags.
        /// </summary>
        internal string[] Tags(string text) {
            List<string> tags = new List<string>();
            if (text.Length > 0) {
                // Wrapping in quotes and dropping doubled quotes absorbs the outer quotes, and
                // splitting adjacent tags keeps every tag at an odd position. Example: ""<A><B>""
                // becomes "<A>""<B>" and splits into empty, <A>, empty, <B>, empty.
                string[] token = string.Format("\"{0}\"", text).Replace("\"\"", "").Replace("><", ">\"\"<").Split('"');
                bool tag = false;
                foreach (string t in token) {
                    if (tag) {
                        tags.Add(t);
                    }
                    tag = !tag;
                }
            }
            return tags.ToArray();
        } // Tags

        /// <summary>
        /// Uses the same split as Tags, copying literals and replacing each tag with its
        /// OptionValue. Example: "a "&lt;X&gt;" b" splits into 'a ', &lt;X&gt;, ' b' and gives a V
        /// b when &lt;X&gt; evaluates to V.
        /// </summary>
        protected string Evaluate(string text) {
            string target = string.Empty;
            if (text.Length > 0) {
                string[] token = string.Format("\"{0}\"", text).Replace("\"\"", "").Replace("><", ">\"\"<").Split('"');
                bool tag = false;
                foreach (string t in token) {
                    if (tag) {
                        string evaluated = OptionValue(t);
                        if (evaluated == null) { throw new Exception(); }
                        target += evaluated;
                    } else {
                        target += t;
                    }
                    tag = !tag;
                }
                // The flag flips once per token, so it ends true only for an odd token count. An
                // even count means unbalanced quotes and is rejected.
                if (!tag) { throw new Exception(); }
                // Path results are trimmed, given this syntax's separator, and may not end with a
                // separator.
                switch (SyntaxCheck()) {
                    case Syntax.WindowsPath:
                        target = target.Trim();
                        target = target.Replace('/', '\\');
                        if (target.EndsWith("\\")) { throw new Exception(); }
                        break;
                    case Syntax.UnixPath:
                        target = target.Trim();
                        target = target.Replace('\\', '/');
                        if (target.EndsWith("/")) { throw new Exception(); }
                        break;
                }
            }
            return target;
        } // Evaluate

        /// <summary>
        /// &lt;Quote&gt; is answered here. Every other tag goes to the subclass with allowAllFields
        /// false.
        /// </summary>
        internal string OptionValue(string tag) { return (tag == quote) ? "\"" : OptionValue(tag, false); } // OptionValue

        /// <summary>
        /// With allowAllFields false, a null list or an index at or beyond its count throws before
        /// Utilities.GetValue is called.
        /// </summary>
        internal static string GetValue(IList<string> indexFieldValues, int indexFieldIndex, bool allowAllFields) {
            if (!allowAllFields) {
                if (indexFieldValues == null || indexFieldIndex >= indexFieldValues.Count) { throw new Exception(); }
            }
            return Utilities.GetValue(indexFieldValues, indexFieldIndex);
        } // GetValue
        #endregion
        #endregion
    } // class EvaluateText
    #endregion
} // namespace GALRANIA.Common
