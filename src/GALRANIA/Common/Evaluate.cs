/*
 * Builds the popup menus that insert options into a text editor, and converts text between three
 * forms. These are the display form the user edits, the stored form with each option as a tag
 * between double quotes, and the evaluated result. A subclass supplies the options, their tag
 * values and the path syntax. UpdateMenu numbers the options and sets each ShowValue through
 * UpdateShow; Localize and Normalize swap ShowValue or Value with tags, and Evaluate splits the
 * stored form at quotes and looks up each tag through OptionValue.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace GALRANIA.Common
{
  /// <summary>
  /// A menu option. Id -1 keeps it out of the menu, and in that case an empty Tag marks a
  /// separator. UpdateMenu numbers the rest from 0. ShowValue is the display form, empty until
  /// UpdateShow finds a field name.
  /// </summary>
  internal class EvaluateOptionCau
  {
    internal string Menu;
    internal string SubMenu;
    internal string Text;
    internal string Help;
    internal string Tag;
    internal string Value;
    internal int Id;
    internal string ShowValue;

    internal EvaluateOptionCau(string menu, string subMenu, string text, string value, 
      string help, string tag, bool id)
    {
      Menu = menu;
      SubMenu = subMenu;
      Text = text;
      Value = value;
      Help = help;
      Tag = tag;
      // Only a true flag makes the option a menu entry; the six-argument constructor passes false,
      // giving -1.
      Id = (id ? 0 : -1);
      ShowValue = string.Empty;
    }

    internal EvaluateOptionCau(string menu, string subMenu, string text, string value, 
      string help, string tag) :
      this(menu, subMenu, text, value, help, tag, false)
    {
    }

    /// <summary>
    /// The copy keeps Id and ShowValue but takes a new Value; UpdateMenu stores such copies, with
    /// the path-converted value, as button tags.
    /// </summary>
    internal EvaluateOptionCau(EvaluateOptionCau option, string value) :
      this(option.Menu, option.SubMenu, option.Text, value, option.Help, option.Tag)
    {
      Id = option.Id;
      ShowValue = option.ShowValue;
    }

    /// <summary>
    /// Index-value tags take their caption from the list at their offset from the first index-field
    /// Id. For example, with firstIndexFieldId 4 and two values, Id 5 gives values[1], while Id 6
    /// gives empty, so no button is added. An empty value falls back to Text.
    /// </summary>
    internal string Caption(int firstIndexFieldId, List<string> indexFieldValues)
    {
      if (Tag.StartsWith("<çàùexValue") || Tag.StartsWith("<IndexValue"))
      {
        if (firstIndexFieldId + indexFieldValues.Count <= Id)
        {
          return string.Empty;
        }
        string fieldValue = 
          Utilities.GetValue(indexFieldValues, Id - firstIndexFieldId);
        if (!string.IsNullOrEmpty(fieldValue))
        {
          return fieldValue;
        }
      }
      return Text;
    }

    internal void UpdateShow(List<string> indexFieldNames)
    {
      if (Tag.StartsWith("<çàùexValue") || Tag.StartsWith("<IndexValue"))
      {
        ShowValue = string.Empty; // No field name yet
        
        // The digits between the 11-character prefix and the closing '>' give a 1-based field
        // number, e.g. 2 for a tag ending "Value2>". A number outside 1..count leaves ShowValue
        // empty; non-digits throw FormatException.
        int indexFieldIndex = Convert.ToInt32(
          Tag.Substring(11, Tag.Length - 12), CultureInfo.InvariantCulture);
        if (0 < indexFieldIndex && indexFieldIndex <= indexFieldNames.Count)
        {
          // Doubled braces escape the format, so field "Date" gives "{@Date}".
          ShowValue = string.Format(CultureInfo.InvariantCulture,
            "{{@{0}}}", indexFieldNames[indexFieldIndex - 1]);
        }
      }
    }
  }

  /// <summary>
  /// The option of EvaluateText: EvaluateOptionCau under the name the newer evaluators use.
  /// </summary>
  internal class EvaluateOption : EvaluateOptionCau
  {
    internal EvaluateOption(string menu, string subMenu, string text, string value,
      string help, string tag, bool id) : base(menu, subMenu, text, value, help, tag, id) { }

    internal EvaluateOption(string menu, string subMenu, string text, string value,
      string help, string tag) : base(menu, subMenu, text, value, help, tag) { }

    internal EvaluateOption(EvaluateOptionCau option, string value) : base(option, value) { }
  }

  internal abstract class EvaluateTextCau
  {
    internal enum Syntax
    {
      Text,
      WindowsPath,
      UnixPath,
    }

    internal abstract string Label();
    internal abstract EvaluateOptionCau[] Options();
    internal abstract EvaluateTextCau.Syntax SyntaxCheck();
    internal abstract string OptionValue(string tag, bool allowAllFields);

    internal void UpdateMenu(PopupMenu menu, ItemClickEventHandler clickHandler)
    {
      UpdateMenu(menu, clickHandler, new List<string>());
    }

    internal void UpdateMenu(PopupMenu menu, ItemClickEventHandler clickHandler, 
      List<string> indexFieldNames)
    {
      // Quick option value check using a new option collection.
      if (menu != null)
      {
        // Runs only when a menu is given: every tagged option must evaluate with allowAllFields
        // true, otherwise the exception names the label and tag.
        foreach (EvaluateOptionCau option in Options())
        {
          // An empty Tag causes a Separator so Value is not required
          if (!string.IsNullOrEmpty(option.Tag) && null == OptionValue(option.Tag, true))
          {
            throw new Exception(string.Format(CultureInfo.CurrentUICulture,
              "Setup menu {0}: option {1} can't be evaluated",
              Label(), option.Tag));
          }
        }
      }

      // subMenu[0] is the open top-level submenu and subMenu[1] the nested one under it.
      // Consecutive options with the same Menu and SubMenu share them, and a change of name opens
      // new ones.
      BarSubItem[] subMenu = new BarSubItem[2];
      bool separator = false;
      int currentId = 0;
      int firstIndexFieldId = -1;
      foreach (EvaluateOptionCau option in Options())
      {
        if (0 > option.Id)
        {
          if (string.IsNullOrEmpty(option.Tag))
          {
            separator = true; // Will be inserted before the next button
          }
        }
        else if (("\\" != option.Value) || (Syntax.Text != SyntaxCheck()))
        {
          // Ids run 0, 1, 2 over the options that pass, so they can differ from positions in
          // Options().
          option.Id = currentId++;
          option.UpdateShow(indexFieldNames);
          if ("<çàùexValue1>" == option.Tag)
          {
            firstIndexFieldId = option.Id;
          }
          string caption = option.Caption(firstIndexFieldId, indexFieldNames);
          string value = option.Value;
          switch (SyntaxCheck())
          {
            case Syntax.WindowsPath:
              caption = caption.Replace('/', '\\');
              value = value.Replace('/', '\\');
              break;
            case Syntax.UnixPath:
              caption = caption.Replace('\\', '/');
              value = value.Replace('\\', '/');
              break;
          }

          // With an empty caption, such as an index field past the list, no button is made, but
          // the Id stays used.
          if (menu != null && clickHandler != null && !string.IsNullOrEmpty(caption))
          {
            BarButtonItem button = 
              new BarButtonItem(menu.Manager, caption);
            button.Id = option.Id;
            button.Tag = new EvaluateOptionCau(option, value);
            button.ItemClick += clickHandler;
            if (string.IsNullOrEmpty(option.Menu))
            {
              // The pending separator becomes the begin-group flag of links added to the popup
              // itself; buttons inside submenus never get one.
              menu.ItemLinks.Add(button, separator); // Last button param
            }
            else if (string.IsNullOrEmpty(option.SubMenu))
            {
              if (subMenu[0] == null || subMenu[0].Caption != option.Menu)
              {                
                subMenu[0] = new BarSubItem(menu.Manager, option.Menu);
                subMenu[1] = null;
                menu.ItemLinks.Add(subMenu[0], separator); // Last button param
              }
              subMenu[0].ItemLinks.Add(button);
            }
            else
            {
              // The nested submenu goes under the top-level submenu of this option's Menu, opened
              // here when an option of another Menu, or none, came before.
              if (subMenu[0] == null || subMenu[0].Caption != option.Menu)
              {
                subMenu[0] = new BarSubItem(menu.Manager, option.Menu);
                subMenu[1] = null;
                menu.ItemLinks.Add(subMenu[0], separator); // Last button param
              }
              if (subMenu[1] == null || subMenu[1].Caption != option.SubMenu)
              {
                subMenu[1] = new BarSubItem(menu.Manager, option.SubMenu);
                subMenu[0].ItemLinks.Add(subMenu[1]);
              }
              subMenu[1].ItemLinks.Add(button);
            }
          }
          // Cleared after every numbered option, even one without a button, so a separator applies
          // only to the next entry.
          separator = false;
        }
      }
    }

    internal string Localize(string text)
    {
      // Localize the default text.
      string label = 
        text.Replace("\"", string.Empty).Replace("<Quote>","\"").Replace("<çàùQuote>", "\"");

      // Replace all parameters with their option text or value.
      foreach (EvaluateOptionCau option in Options())
      {
        if (!string.IsNullOrEmpty(option.Tag))
        {
          // Menu: Replace tag with display form during Configure.
          if (!string.IsNullOrEmpty(option.ShowValue))
          {
            label = label.Replace(option.Tag, option.ShowValue);
          }
          // Runtime: Replace tag with value if no display form or not found in Configure.
          label = label.Replace(option.Tag, option.Value);
        }
      }
      switch (SyntaxCheck())
      {
        case Syntax.WindowsPath:
          return label.Replace('/', '\\');
        case Syntax.UnixPath:
          return label.Replace('\\', '/');
      }
      return label;
    }

    internal string Normalize(string localizedText)
    {
      if (string.IsNullOrEmpty(localizedText))
      {
        return string.Empty;
      }

      // Store the default label using parameters.
      string text = localizedText;
      // A literal quote becomes a quoted Quote tag, which OptionValue later turns back into a
      // quote.
      text = text.Replace("\"", "\"<Quote>\"");
      // Runs through Options() from last to first, replacing each ShowValue and then each Value
      // with its quoted tag.
      for (int o = Options().Length; --o >= 0; )
      {
        EvaluateOptionCau option = Options()[o];
        if (!string.IsNullOrEmpty(option.Tag))
        {
          // Configuration setup time: Replace option with display form and tag.
          if (!string.IsNullOrEmpty(option.ShowValue))
          {
            text = text.Replace(option.ShowValue, string.Format(CultureInfo.InvariantCulture,
              "\"{0}\"", option.Tag));
          }
          // Runtime: Replace option without display form with the tag.
          text = text.Replace(option.Value, string.Format(CultureInfo.InvariantCulture, "\"{0}\"", option.Tag));
        }
      }

      // Clean up typing over double quote for additional parameters.
      if (localizedText.StartsWith("{") && text.StartsWith("\"<"))
      {
        text = text.Substring(1);
      }
      else
      {
        text = "\"" + text;
      }
      if (localizedText.EndsWith("}") && text.EndsWith(">\""))
      {
        text = text.Substring(0, text.Length - 1);
      }
      else
      {
        text += "\"";
      }
      // Adjacent tags such as "<A>\"\"<B>" become "<A><B>"; Evaluate puts the empty literal back
      // between them.
      text = text.Replace(">\"\"<", "><");

      // Error checking and testing.
      if (text.Contains("{"))
      {
        // A "{" left over is a display form that matched no option's ShowValue.
        throw new Exception();
      }
      return text;
    }

    /// <summary>
    /// Inserts the clicked button's display form, or else its value, at the caret, replacing any
    /// selection; when both are empty the whole control is cleared.
    /// </summary>
    internal static void UpdateText(TextEdit textControl, BarItem button)
    {
      string selectedText = ((EvaluateOptionCau)button.Tag).ShowValue;
      if (String.IsNullOrEmpty(selectedText))
      {
        selectedText = ((EvaluateOptionCau)button.Tag).Value;
      }
      if (String.IsNullOrEmpty(selectedText))
      {
        textControl.Text = String.Empty;
        return;
      }
      textControl.SelectedText = selectedText;
    }

    internal static void ToolTip(BarManager barManager, BarItemLink buttonLink)
    {
      // A hint is shown only for links inside a menu whose item carries an option tag; otherwise
      // the current hint is hidden.
      string text =
        ((null == buttonLink) || !buttonLink.IsLinkInMenu || (null == buttonLink.Item.Tag)) ?
        string.Empty : ((EvaluateOptionCau)buttonLink.Item.Tag).Help;
      if (String.IsNullOrEmpty(text))
      {
        barManager.GetToolTipController().HideHint();
      }
      else
      {
        ToolTipControllerShowEventArgs info = new ToolTipControllerShowEventArgs();
        info.ToolTipLocation = ToolTipLocation.Fixed;
        info.SuperTip = new SuperToolTip();
        info.SuperTip.Items.Add(text);
        barManager.GetToolTipController().ShowHint(info);
      }
    }

    protected EvaluateTextCau()
    {
    }

    /// <summary>
    /// Evaluates the stored form. For example, "&lt;IndexValue1&gt;\"-x\"" is wrapped in quotes,
    /// the doubled quotes are removed, and splitting gives "", "&lt;IndexValue1&gt;", "-x". Pieces
    /// alternate literal, tag, literal. An empty text returns empty.
    /// </summary>
    protected string Evaluate(string text)
    {
      string finalText = string.Empty;
      if (text.Length > 0)
      {
        string[] texts =
          string.Format(CultureInfo.InvariantCulture, "\"{0}\"", text).Replace("\"\"",
          string.Empty).Replace("><", ">\"\"<").Split('\"');
        bool expressValue = false;
        foreach (string value in texts)
        {
          if (expressValue)
          {
            string optionValue = OptionValue(value);
            if (null == optionValue)
            {
              // Invalid option, for testing.
              throw new Exception();
            }
            finalText += optionValue;
          }
          else
          {
            finalText += value;
          }
          expressValue = !expressValue;
        }
        // A false flag after the loop means an even number of pieces, i.e. unbalanced quotes.
        if (!expressValue)
        {
          // Invalid option pair number, for testing.
          throw new Exception();
        }
        // Path syntaxes trim, convert separators, and reject a result ending in a separator.
        switch (SyntaxCheck())
        {
          case Syntax.WindowsPath:
            finalText = finalText.Trim();
            finalText = finalText.Replace('/', '\\');
            if (finalText.EndsWith("\\"))
            {
              throw new Exception();
            }
            break;
          case Syntax.UnixPath:
            finalText = finalText.Trim();
            finalText = finalText.Replace('\\', '/');
            if (finalText.EndsWith("/"))
            {
              throw new Exception();
            }
            break;
        }
      }
      return finalText;
    }

    internal string OptionValue(string tag)
    {
      if("<Quote>" == tag || 
        "<çàùQuote>" == tag) // Obsolete option name
      {
        return "\"";
      }
      // Other tags go to the subclass with allowAllFields false, stricter than the check
      // UpdateMenu makes.
      return OptionValue(tag, false);
    }

    internal static string GetValue(IList<string> indexFieldValues, int indexFieldIndex,
      bool allowAllFields)
    {
      // In strict mode, a null list or an index past the end throws. Otherwise, and for a negative
      // index, Utilities.GetValue returns empty for missing or null entries.
      if (!allowAllFields)
      {
        if (null == indexFieldValues || indexFieldIndex >= indexFieldValues.Count)
        {
          throw new Exception();
        }
      }
      return Utilities.GetValue(indexFieldValues, indexFieldIndex);
    }
  }
}
