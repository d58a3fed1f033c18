/*
 * Extension methods that read and set the check states of a DevExpress CheckedComboBoxEdit's
 * items. The state can be expressed as a bit mask by position, as a list of item values, as a sum
 * of caller-supplied flags, or for one item by index. Each CheckList overload has a matching
 * ListChecked or ListCheckedValues call that reads the same encoding back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AllaRa.Common.Extensions
{
    public static class CheckedComboBoxEditExtension
    {
        /// <summary>
        /// Item i takes bit i: value 5 (binary 101) checks items 0 and 2 and unchecks the rest.
        /// Bits beyond the item count are ignored. A negative value checks nothing, because in C#
        /// the remainder of a negative number is never 1.
        /// </summary>
        public static void CheckList(this CheckedComboBoxEdit list, int value)
        {
            for (int i = 0; i < list.Properties.Items.Count; i++)
            {
                list.Properties.Items[i].CheckState = value % 2 == 1 ? CheckState.Checked : CheckState.Unchecked;
                value /= 2;
            }
        }
        /// <summary>
        /// Matching uses List.Contains, so it is exact and case-sensitive. Items whose Value is not
        /// a string compare as null.
        /// </summary>
        public static void CheckList(this CheckedComboBoxEdit list, string[] values)
        {
            var valueList = values.ToList();
            for (int i = 0; i < list.Properties.Items.Count; i++)
            {
                list.Properties.Items[i].CheckState = valueList.Contains(list.Properties.Items[i].Value as string) ? CheckState.Checked : CheckState.Unchecked;
            }
        }
        /// <summary>
        /// The inverse of CheckList(int): if items 0 and 2 are checked, the loop adds 1 and then 4,
        /// returning 5.
        /// </summary>
        public static int ListChecked(this CheckedComboBoxEdit list)
        {
            int output = 0;
            int mul = 1;
            for (int i = 0; i < list.Properties.Items.Count; i++)
            {
                if (list.Properties.Items[i].CheckState == CheckState.Checked)
                {
                    output += mul;
                }
                mul *= 2;
            }
            return output;
        }
        /// <summary>
        /// Values come back in item order. A checked item whose Value is not a string adds null.
        /// </summary>
        public static string[] ListCheckedValues(this CheckedComboBoxEdit list)
        {
            var output = new List<string>();
            for (int i = 0; i < list.Properties.Items.Count; i++)
            {
                if (list.Properties.Items[i].CheckState == CheckState.Checked)
                {
                    output.Add(list.Properties.Items[i].Value as string);
                }
            }
            return output.ToArray();
        }

        /// <summary>
        /// options[i] is the flag of item i and needs at least one entry per item. An item is
        /// checked if any bit of its flag is in value: with options {1,4} and value 5, both items
        /// are checked.
        /// </summary>
        public static void CheckList(this CheckedComboBoxEdit list, int value, int[] options)
        {
            for (int i = 0; i < list.Properties.Items.Count; i++)
            {
                list.Properties.Items[i].CheckState = (value & options[i]) == 0 ? CheckState.Unchecked : CheckState.Checked;
            }
        }
        /// <summary>
        /// Flags are added, not OR-ed, so overlapping flags give a sum that differs from their
        /// combined bits. With {1,4} both checked, the result is 5.
        /// </summary>
        public static int ListChecked(this CheckedComboBoxEdit list, int[] options)
        {
            int output = 0;
            for (int i = 0; i < list.Properties.Items.Count; i++)
            {
                if (list.Properties.Items[i].CheckState == CheckState.Checked)
                {
                    output += options[i];
                }
            }
            return output;
        }
        /// <summary>
        /// line is a zero-based item index; out-of-range values throw from the item collection.
        /// </summary>
        public static void CheckListItem(this CheckedComboBoxEdit list, int line, bool value)
        {
            list.Properties.Items[line].CheckState = value ? CheckState.Checked : CheckState.Unchecked;
        }
        public static bool ListItemChecked(this CheckedComboBoxEdit list, int line)
        {
            return list.Properties.Items[line].CheckState == CheckState.Checked;
        }
    }
}
