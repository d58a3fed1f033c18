/*
 * Fills batch-level placeholders in a text template. A caller passes the batch's image file name,
 * name, document, page and sheet counts, export time and index values to Evaluate, which stores
 * them in instance fields and then runs the inherited Evaluate(text). OptionValue turns each
 * recognised angle-bracket tag into a string. The string comes from those fields, from the current
 * user and machine names, or from fixed text, and any other tag gives null. The static option
 * table pairs brace-form names such as {Batch Name} with those tags, often several names per tag.
 * One lazily created shared instance holds the state, so each Evaluate call replaces what the
 * previous call stored.
 */
using System;
using System.Collections.Generic;
using GALRANIA.Common;

namespace AllaRa {
    /// <summary>
    /// Derives from EvaluateTextCau and supplies its label, option table, syntax member and tag
    /// lookup through the four overrides below. The batch-specific entry point is the Evaluate
    /// overload that takes the batch values.
    /// </summary>
    class EvaluateBatchHeader : EvaluateTextCau {

        /// <summary>
        /// Returns a fixed caption that does not depend on any stored batch value.
        /// </summary>
        internal override string Label() {
            return "Batch Header";
        }

        /// <summary>
        /// Returns the one static array rather than a fresh one. Every instance and every caller
        /// therefore gets the same array object, and a change made through the returned reference
        /// is seen by all later callers.
        /// </summary>
        internal override GALRANIA.Common.EvaluateOptionCau[] Options() {
            return m_EvaluateOptions;
        }

        /// <summary>
        /// Picks the Text member of the base class's Syntax type. The other members and what they
        /// change are defined in EvaluateTextCau.
        /// </summary>
        internal override EvaluateTextCau.Syntax SyntaxCheck() {
            return Syntax.Text;
        }

        /// <summary>
        /// Creates the object on the first read and returns that same object on every later read.
        /// All code that goes through Instance therefore shares one set of batch fields.
        /// </summary>
        internal static EvaluateBatchHeader Instance {
            get {
                // Only the first access finds the field null; after the assignment below, later
                // reads skip the branch.
                if (m_Instance == null) {
                    m_Instance = new EvaluateBatchHeader();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Backing store for Instance; it is null until the getter first runs.
        /// </summary>
        private static EvaluateBatchHeader m_Instance;

        /// <summary>
        /// Tag values start as empty strings and -1 counts until the first Evaluate call overwrites
        /// them. If tags are resolved before that call, they reflect these starting values.
        /// </summary>
        private string m_BatchImageFileName = String.Empty;
        private string m_BatchName = String.Empty;
        /// <summary>
        /// -1 stands for a count not yet supplied. The D formats keep the sign, so before any
        /// Evaluate call the plain count tag gives "-1" and WithZero[3] gives "-001".
        /// </summary>
        private int m_BatchDocumentCount = -1;
        private int m_BatchPageCount = -1;
        private int m_BatchSheetCount = -1;
        /// <summary>
        /// Set once, when the shared instance is built, to the local clock at that moment. The
        /// value does not move on by itself; only an Evaluate call replaces it.
        /// </summary>
        private DateTime m_BatchExportTime = DateTime.Now;
        /// <summary>
        /// Starts as an empty list, so index tags read before the first Evaluate call hand an empty
        /// list to GetValue. Evaluate later replaces it with the caller's list reference.
        /// </summary>
        private List<string> m_IndexFieldValues = new List<string>();

        /// <summary>
        /// Handles one batch. It stores every argument in its field and then evaluates the template
        /// text. Each call overwrites all seven fields, so nothing from an earlier batch carries
        /// into this one. The fields keep this batch's values after the call returns, until the
        /// next call.
        /// </summary>
        internal string Evaluate(
            string text, 
            string batchImageFileName, 
            string batchName,
            int batchDocumentCount,
            int batchPageCount, 
            int batchSheetCount, 
            DateTime batchExportTime,
            List<string> indexFieldValues) 
        {
            // These assignments must come before the Evaluate(text) call at the end. OptionValue
            // reads the fields instead of taking the values as arguments, so any lookup made
            // during evaluation resolves against this batch only if the fields are already set.
            m_BatchImageFileName = batchImageFileName ;
            m_BatchName = batchName ;
            m_BatchDocumentCount = batchDocumentCount ;
            // Counts are stored as given, with no check. A zero or negative count is formatted as
            // is, for example 0 with WithZero[3] gives "000".
            m_BatchPageCount = batchPageCount ;
            m_BatchSheetCount = batchSheetCount ;
             // The export time is kept exactly as passed. Every date and time tag formats this one
             // value, so all of them agree with each other within one evaluation.
             m_BatchExportTime = batchExportTime ;
             // Only the list reference is stored. Changes the caller makes to that list later are
             // visible to the index tags. A null list is stored as null and is passed on to
             // GetValue unchanged.
             m_IndexFieldValues = indexFieldValues;
            // Delegates to the inherited single-argument Evaluate and returns its result
            // unchanged.
            return Evaluate(text);
        }

        /// <summary>
        /// Maps one tag to its replacement text. The tag must match a case label exactly, as a
        /// whole string including its angle brackets; string switch comparison is ordinal, so case
        /// and every character count. allowAllFields is only passed on to GetValue for the index
        /// tags, and every other tag ignores it. Unknown tags reach the default branch and give
        /// null rather than an empty string.
        /// </summary>
        internal override string OptionValue(string tag, bool allowAllFields) {
            switch (tag) {
                // Gives an empty string, so this tag is recognised but adds nothing to the output.
                // That differs from the null given by the default branch for unrecognised tags.
                case "<çàùNothing>": return string.Empty;
                // Gives a single double-quote character.
                case "<çàùQuote>": return "\"";
                // User name and station ID come from GALRANIA.Common.Utilities each time the tag
                // is looked up, not from the batch fields. Evaluate cannot set them, and they stay
                // the same across batches as long as that helper returns the same value.
                case "<çàùUserName>": return GALRANIA.Common.Utilities.UserName;
                case "<çàùStationID>": return GALRANIA.Common.Utilities.ComputerName;

                // Both batch strings are returned as stored. A null passed to Evaluate comes back
                // as null here, which looks the same as the default branch's result.
                case "<çàùBatchImageFileName>": return m_BatchImageFileName;
                case "<çàùBatchName>": return m_BatchName ;


                // The plain tag and WithZero[1] share one case and use "{0}" with no minimum
                // width. Both give "7" for 7 and "1234" for 1234, which is why one digit needs no
                // separate padding case.
                case "<çàùBatchDocumentCount>":
                case "<çàùBatchDocumentCountWithZero[1]>":
                    return String.Format("{0}", m_BatchDocumentCount);
                case "<çàùBatchDocumentCountWithZero[2]>":
                    // D2 pads to at least two digits and never cuts digits off: 7 gives "07", 123
                    // stays "123", and the -1 starting value gives "-01".
                    return String.Format("{0:D2}", m_BatchDocumentCount);
                case "<çàùBatchDocumentCountWithZero[3]>":
                    // D3 gives "007" for 7 and "042" for 42.
                    return String.Format("{0:D3}", m_BatchDocumentCount);
                case "<çàùBatchDocumentCountWithZero[4]>":
                    // Each step up in the bracketed number raises the minimum digit count by one,
                    // so D4 turns 42 into "0042".
                    return String.Format("{0:D4}", m_BatchDocumentCount);
                case "<çàùBatchDocumentCountWithZero[5]>":
                    return String.Format("{0:D5}", m_BatchDocumentCount);
                case "<çàùBatchDocumentCountWithZero[6]>":
                    // D6 turns 1234 into "001234".
                    return String.Format("{0:D6}", m_BatchDocumentCount);
                case "<çàùBatchDocumentCountWithZero[7]>":
                    return String.Format("{0:D7}", m_BatchDocumentCount);
                case "<çàùBatchDocumentCountWithZero[8]>":
                    // D8 is the widest form; 42 becomes "00000042", and a count needing more than
                    // eight digits is printed in full.
                    return String.Format("{0:D8}", m_BatchDocumentCount);

                // Page counts use the same width cases as document counts but read
                // m_BatchPageCount. The two groups are separate case lists, so a width added to
                // one does not appear in the other.
                case "<çàùBatchPageCount>":
                case "<çàùBatchPageCountWithZero[1]>":
                    // One digit or no width: 305 pages gives "305".
                    return String.Format("{0}", m_BatchPageCount);
                case "<çàùBatchPageCountWithZero[2]>":
                    return String.Format("{0:D2}", m_BatchPageCount);
                case "<çàùBatchPageCountWithZero[3]>":
                    return String.Format("{0:D3}", m_BatchPageCount);
                case "<çàùBatchPageCountWithZero[4]>":
                    // D4 turns 305 pages into "0305".
                    return String.Format("{0:D4}", m_BatchPageCount);
                case "<çàùBatchPageCountWithZero[5]>":
                    return String.Format("{0:D5}", m_BatchPageCount);
                case "<çàùBatchPageCountWithZero[6]>":
                    return String.Format("{0:D6}", m_BatchPageCount);
                case "<çàùBatchPageCountWithZero[7]>":
                    return String.Format("{0:D7}", m_BatchPageCount);
                case "<çàùBatchPageCountWithZero[8]>":
                    // D8 turns 305 pages into "00000305".
                    return String.Format("{0:D8}", m_BatchPageCount);

                // Sheet counts repeat the same width pattern over m_BatchSheetCount.
                case "<çàùBatchSheetCount>":
                case "<çàùBatchSheetCountWithZero[1]>":
                    return String.Format("{0}", m_BatchSheetCount);
                case "<çàùBatchSheetCountWithZero[2]>":
                    return String.Format("{0:D2}", m_BatchSheetCount);
                case "<çàùBatchSheetCountWithZero[3]>":
                    // D4 turns 9 sheets into "0009".
                    return String.Format("{0:D3}", m_BatchSheetCount);
                case "<çàùBatchSheetCountWithZero[4]>":
                    return String.Format("{0:D4}", m_BatchSheetCount);
                case "<çàùBatchSheetCountWithZero[5]>":
                    return String.Format("{0:D5}", m_BatchSheetCount);
                case "<çàùBatchSheetCountWithZero[6]>":
                    return String.Format("{0:D6}", m_BatchSheetCount);
                case "<çàùBatchSheetCountWithZero[7]>":
                    return String.Format("{0:D7}", m_BatchSheetCount);
                case "<çàùBatchSheetCountWithZero[8]>":
                    // D8 turns 9 sheets into "00000009".
                    return String.Format("{0:D8}", m_BatchSheetCount);

                // ToShortDateString uses the current culture's short date pattern. The order and
                // separators therefore depend on the machine's regional settings, unlike the
                // fixed-pattern tags below.
                case "<çàùBatchDate>": return m_BatchExportTime.ToShortDateString();

                // A fixed pattern with no separators. dd and MM are the zero-padded day and month
                // and yyyy is the four-digit year, so day 5 of month 3 gives "0503" followed by
                // the year.
                case "<çàùBatchDDMMYYYY>": return m_BatchExportTime.ToString("ddMMyyyy");
                // Same parts with the month first, so day 5 of month 3 gives "0305" followed by
                // the year.
                case "<çàùBatchMMDDYYYY>": return m_BatchExportTime.ToString("MMddyyyy");
                // Year, then month, then day, all fixed width. Strings in this form sort as plain
                // text in the same order as the dates they represent.
                case "<çàùBatchYYYYMMDD>": return m_BatchExportTime.ToString("yyyyMMdd");
                // DayOfYear runs from 1 to 366 and is padded to three digits, so day 36 gives
                // "036" and day 300 gives "300".
                case "<çàùBatchJJJ>": return String.Format("{0:D3}", m_BatchExportTime.DayOfYear);
                // The indexes are swapped relative to argument order. Argument 1 (Year % 100) is
                // printed first with two digits, and argument 0 (DayOfYear) follows with three. A
                // year remainder of 7 and day 36 therefore give "07036". The century is dropped.
                case "<çàùBatchYYJJJ>": return String.Format("{1:D2}{0:D3}", m_BatchExportTime.DayOfYear, m_BatchExportTime.Year % 100);
                case "<çàùBatchDD>": return m_BatchExportTime.ToString("dd");
                // ddd gives the current culture's abbreviated weekday name, so the text follows
                // the culture's language.
                case "<çàùBatchDDD>": return m_BatchExportTime.ToString("ddd");
                case "<çàùBatchMM>": return m_BatchExportTime.ToString("MM");
                // MMM gives the current culture's abbreviated month name, so it is
                // culture-dependent like ddd.
                case "<çàùBatchMMM>": return m_BatchExportTime.ToString("MMM");
                // yy is the year modulo 100, padded to two digits, the same two digits that lead
                // the YYJJJ tag.
                case "<çàùBatchYY>": return m_BatchExportTime.ToString("yy");
                case "<çàùBatchYYYY>": return m_BatchExportTime.ToString("yyyy");
                // ToLongTimeString uses the current culture's long time pattern. Separators, the
                // 12- or 24-hour style and any AM/PM marker follow the regional settings.
                case "<çàùBatchTime>": return m_BatchExportTime.ToLongTimeString();
                // HH is the 24-hour clock, so half past two in the afternoon gives "143000".
                case "<çàùBatchHHmmss>": return m_BatchExportTime.ToString("HHmmss");
                // hh is the 12-hour clock and tt adds the culture's AM/PM designator. The same
                // afternoon time gives "023000" followed by that designator, with no separator
                // between them.
                case "<çàùBatchhhmmsstt>": return m_BatchExportTime.ToString("hhmmsstt");
                case "<çàùBatchHH>": return m_BatchExportTime.ToString("HH");
                // hh maps hour 0 to "12" and hour 13 to "01"; HH above keeps "00" and "13".
                case "<çàùBatchhh>": return m_BatchExportTime.ToString("hh");
                // Lowercase mm is minutes, while uppercase MM in the date tags is the month. The
                // letter case inside these tag names therefore selects different values.
                case "<çàùBatchmm>": return m_BatchExportTime.ToString("mm");
                case "<çàùBatchss>": return m_BatchExportTime.ToString("ss");
                // tt gives only the culture's AM or PM designator string.
                case "<çàùBatchtt>": return m_BatchExportTime.ToString("tt");


                // Index tags are numbered from one, but the list position passed to GetValue
                // starts at zero: exValue1 reads position 0. GetValue decides what happens for a
                // position past the end of the list and how allowAllFields affects the result.
                case "<çàùexValue1>": return GetValue(m_IndexFieldValues, 0, allowAllFields);
                case "<çàùexValue2>": return GetValue(m_IndexFieldValues, 1, allowAllFields);
                case "<çàùexValue3>": return GetValue(m_IndexFieldValues, 2, allowAllFields);
                case "<çàùexValue4>": return GetValue(m_IndexFieldValues, 3, allowAllFields);
                case "<çàùexValue5>": return GetValue(m_IndexFieldValues, 4, allowAllFields);
                case "<çàùexValue6>": return GetValue(m_IndexFieldValues, 5, allowAllFields);
                case "<çàùexValue7>": return GetValue(m_IndexFieldValues, 6, allowAllFields);
                case "<çàùexValue8>": return GetValue(m_IndexFieldValues, 7, allowAllFields);
                case "<çàùexValue9>": return GetValue(m_IndexFieldValues, 8, allowAllFields);
                // exValue10 reads position 9; every index tag reads the position one below its
                // number.
                case "<çàùexValue10>": return GetValue(m_IndexFieldValues, 9, allowAllFields);

                case "<çàùexValue11>": return GetValue(m_IndexFieldValues, 10, allowAllFields);
                case "<çàùexValue12>": return GetValue(m_IndexFieldValues, 11, allowAllFields);
                case "<çàùexValue13>": return GetValue(m_IndexFieldValues, 12, allowAllFields);
                case "<çàùexValue14>": return GetValue(m_IndexFieldValues, 13, allowAllFields);
                case "<çàùexValue15>": return GetValue(m_IndexFieldValues, 14, allowAllFields);
                case "<çàùexValue16>": return GetValue(m_IndexFieldValues, 15, allowAllFields);
                case "<çàùexValue17>": return GetValue(m_IndexFieldValues, 16, allowAllFields);
                case "<çàùexValue18>": return GetValue(m_IndexFieldValues, 17, allowAllFields);
                case "<çàùexValue19>": return GetValue(m_IndexFieldValues, 18, allowAllFields);
                // exValue20 reads position 19.
                case "<çàùexValue20>": return GetValue(m_IndexFieldValues, 19, allowAllFields);

                case "<çàùexValue21>": return GetValue(m_IndexFieldValues, 20, allowAllFields);
                case "<çàùexValue22>": return GetValue(m_IndexFieldValues, 21, allowAllFields);
                case "<çàùexValue23>": return GetValue(m_IndexFieldValues, 22, allowAllFields);
                case "<çàùexValue24>": return GetValue(m_IndexFieldValues, 23, allowAllFields);
                case "<çàùexValue25>": return GetValue(m_IndexFieldValues, 24, allowAllFields);
                case "<çàùexValue26>": return GetValue(m_IndexFieldValues, 25, allowAllFields);
                case "<çàùexValue27>": return GetValue(m_IndexFieldValues, 26, allowAllFields);
                case "<çàùexValue28>": return GetValue(m_IndexFieldValues, 27, allowAllFields);
                case "<çàùexValue29>": return GetValue(m_IndexFieldValues, 28, allowAllFields);
                case "<çàùexValue30>": return GetValue(m_IndexFieldValues, 29, allowAllFields);

                case "<çàùexValue31>": return GetValue(m_IndexFieldValues, 30, allowAllFields);
                case "<çàùexValue32>": return GetValue(m_IndexFieldValues, 31, allowAllFields);
                case "<çàùexValue33>": return GetValue(m_IndexFieldValues, 32, allowAllFields);
                case "<çàùexValue34>": return GetValue(m_IndexFieldValues, 33, allowAllFields);
                case "<çàùexValue35>": return GetValue(m_IndexFieldValues, 34, allowAllFields);
                case "<çàùexValue36>": return GetValue(m_IndexFieldValues, 35, allowAllFields);
                case "<çàùexValue37>": return GetValue(m_IndexFieldValues, 36, allowAllFields);
                case "<çàùexValue38>": return GetValue(m_IndexFieldValues, 37, allowAllFields);
                case "<çàùexValue39>": return GetValue(m_IndexFieldValues, 38, allowAllFields);
                // exValue40 reads position 39.
                case "<çàùexValue40>": return GetValue(m_IndexFieldValues, 39, allowAllFields);

                case "<çàùexValue41>": return GetValue(m_IndexFieldValues, 40, allowAllFields);
                case "<çàùexValue42>": return GetValue(m_IndexFieldValues, 41, allowAllFields);
                case "<çàùexValue43>": return GetValue(m_IndexFieldValues, 42, allowAllFields);
                case "<çàùexValue44>": return GetValue(m_IndexFieldValues, 43, allowAllFields);
                case "<çàùexValue45>": return GetValue(m_IndexFieldValues, 44, allowAllFields);
                case "<çàùexValue46>": return GetValue(m_IndexFieldValues, 45, allowAllFields);
                case "<çàùexValue47>": return GetValue(m_IndexFieldValues, 46, allowAllFields);
                case "<çàùexValue48>": return GetValue(m_IndexFieldValues, 47, allowAllFields);
                case "<çàùexValue49>": return GetValue(m_IndexFieldValues, 48, allowAllFields);
                case "<çàùexValue50>": return GetValue(m_IndexFieldValues, 49, allowAllFields);

                case "<çàùexValue51>": return GetValue(m_IndexFieldValues, 50, allowAllFields);
                case "<çàùexValue52>": return GetValue(m_IndexFieldValues, 51, allowAllFields);
                case "<çàùexValue53>": return GetValue(m_IndexFieldValues, 52, allowAllFields);
                case "<çàùexValue54>": return GetValue(m_IndexFieldValues, 53, allowAllFields);
                case "<çàùexValue55>": return GetValue(m_IndexFieldValues, 54, allowAllFields);
                case "<çàùexValue56>": return GetValue(m_IndexFieldValues, 55, allowAllFields);
                case "<çàùexValue57>": return GetValue(m_IndexFieldValues, 56, allowAllFields);
                case "<çàùexValue58>": return GetValue(m_IndexFieldValues, 57, allowAllFields);
                case "<çàùexValue59>": return GetValue(m_IndexFieldValues, 58, allowAllFields);
                // exValue60 reads position 59.
                case "<çàùexValue60>": return GetValue(m_IndexFieldValues, 59, allowAllFields);

                case "<çàùexValue61>": return GetValue(m_IndexFieldValues, 60, allowAllFields);
                case "<çàùexValue62>": return GetValue(m_IndexFieldValues, 61, allowAllFields);
                case "<çàùexValue63>": return GetValue(m_IndexFieldValues, 62, allowAllFields);
                case "<çàùexValue64>": return GetValue(m_IndexFieldValues, 63, allowAllFields);
                case "<çàùexValue65>": return GetValue(m_IndexFieldValues, 64, allowAllFields);
                case "<çàùexValue66>": return GetValue(m_IndexFieldValues, 65, allowAllFields);
                case "<çàùexValue67>": return GetValue(m_IndexFieldValues, 66, allowAllFields);
                case "<çàùexValue68>": return GetValue(m_IndexFieldValues, 67, allowAllFields);
                case "<çàùexValue69>": return GetValue(m_IndexFieldValues, 68, allowAllFields);
                case "<çàùexValue70>": return GetValue(m_IndexFieldValues, 69, allowAllFields);

                case "<çàùexValue71>": return GetValue(m_IndexFieldValues, 70, allowAllFields);
                case "<çàùexValue72>": return GetValue(m_IndexFieldValues, 71, allowAllFields);
                case "<çàùexValue73>": return GetValue(m_IndexFieldValues, 72, allowAllFields);
                case "<çàùexValue74>": return GetValue(m_IndexFieldValues, 73, allowAllFields);
                case "<çàùexValue75>": return GetValue(m_IndexFieldValues, 74, allowAllFields);
                case "<çàùexValue76>": return GetValue(m_IndexFieldValues, 75, allowAllFields);
                case "<çàùexValue77>": return GetValue(m_IndexFieldValues, 76, allowAllFields);
                case "<çàùexValue78>": return GetValue(m_IndexFieldValues, 77, allowAllFields);
                case "<çàùexValue79>": return GetValue(m_IndexFieldValues, 78, allowAllFields);
                // exValue80 reads position 79.
                case "<çàùexValue80>": return GetValue(m_IndexFieldValues, 79, allowAllFields);

                case "<çàùexValue81>": return GetValue(m_IndexFieldValues, 80, allowAllFields);
                case "<çàùexValue82>": return GetValue(m_IndexFieldValues, 81, allowAllFields);
                case "<çàùexValue83>": return GetValue(m_IndexFieldValues, 82, allowAllFields);
                case "<çàùexValue84>": return GetValue(m_IndexFieldValues, 83, allowAllFields);
                case "<çàùexValue85>": return GetValue(m_IndexFieldValues, 84, allowAllFields);
                case "<çàùexValue86>": return GetValue(m_IndexFieldValues, 85, allowAllFields);
                case "<çàùexValue87>": return GetValue(m_IndexFieldValues, 86, allowAllFields);
                case "<çàùexValue88>": return GetValue(m_IndexFieldValues, 87, allowAllFields);
                case "<çàùexValue89>": return GetValue(m_IndexFieldValues, 88, allowAllFields);
                case "<çàùexValue90>": return GetValue(m_IndexFieldValues, 89, allowAllFields);

                case "<çàùexValue91>": return GetValue(m_IndexFieldValues, 90, allowAllFields);
                case "<çàùexValue92>": return GetValue(m_IndexFieldValues, 91, allowAllFields);
                case "<çàùexValue93>": return GetValue(m_IndexFieldValues, 92, allowAllFields);
                case "<çàùexValue94>": return GetValue(m_IndexFieldValues, 93, allowAllFields);
                case "<çàùexValue95>": return GetValue(m_IndexFieldValues, 94, allowAllFields);
                case "<çàùexValue96>": return GetValue(m_IndexFieldValues, 95, allowAllFields);
                case "<çàùexValue97>": return GetValue(m_IndexFieldValues, 96, allowAllFields);
                case "<çàùexValue98>": return GetValue(m_IndexFieldValues, 97, allowAllFields);
                // exValue99 is the highest index tag and reads position 98. In a list of more than
                // 99 entries, no tag reaches any position after 98.
                case "<çàùexValue99>": return GetValue(m_IndexFieldValues, 98, allowAllFields);

                // This null, unlike the empty string of <çàùNothing>, marks a tag that this
                // evaluator does not recognise.
                default: return null;

            }
        }

        /// <summary>
        /// Static option table built once for the type and returned by Options. The sixth argument
        /// of each entry is a tag that OptionValue recognises, or empty for entries with no tag.
        /// The fourth argument is a brace-form name for that tag. Several brace forms share one
        /// tag, for example {YYYYMMDD} and {Batch Export Date[YYYYMMDD]}, or {IndexValue5} and
        /// {Document Index Value[5]}. In the count rows, the plain brace name points to WithZero[1]
        /// and the [1] name to the plain tag. Both give the same text because OptionValue handles
        /// the two tags in one case.
        /// </summary>
        static private readonly EvaluateOptionCau[] m_EvaluateOptions = new EvaluateOptionCau[]{
            new EvaluateOptionCau("","","", "{çàùNothing}","","<çàùNothing>" ),
            new EvaluateOptionCau("","","Clear", "","","", true),
            new EvaluateOptionCau("","", "", "", "", ""),
            new EvaluateOptionCau("","","My text here","My text here", "This is an example. You can type in any text you want.", "", true),
            new EvaluateOptionCau("","", "", "", "", ""),

            new EvaluateOptionCau("","","User Name","{User Name}","","<çàùUserName>", true),
            new EvaluateOptionCau("","","Station ID","{Station ID}","","<çàùStationID>", true),
            new EvaluateOptionCau("","","", "","",""),

            new EvaluateOptionCau("Batch","","Image File Name","{Batch Image File Name}","","<çàùBatchImageFileName>", true),
            new EvaluateOptionCau("Batch","","Name","{Batch Name}","","<çàùBatchName>", true),
            new EvaluateOptionCau("Batch","","Document Count","{Batch Document Count}","","<çàùBatchDocumentCount>" , true),
            new EvaluateOptionCau("","","","{Batch Document Count}","","<çàùBatchDocumentCountWithZero[1]>" ),
            new EvaluateOptionCau("","","","{Batch Document Count With Zeros[1]}","","<çàùBatchDocumentCount>" ),
            new EvaluateOptionCau("Batch","Document Count With Leading Zeros","2 Digits","{Batch Document Count With Zeros[2]}","","<çàùBatchDocumentCountWithZero[2]>" , true),
            new EvaluateOptionCau("Batch","Document Count With Leading Zeros","3 Digits","{Batch Document Count With Zeros[3]}","","<çàùBatchDocumentCountWithZero[3]>" , true),
            new EvaluateOptionCau("Batch","Document Count With Leading Zeros","4 Digits","{Batch Document Count With Zeros[4]}","","<çàùBatchDocumentCountWithZero[4]>" , true),
            new EvaluateOptionCau("Batch","Document Count With Leading Zeros","5 Digits","{Batch Document Count With Zeros[5]}","","<çàùBatchDocumentCountWithZero[5]>" , true),
            new EvaluateOptionCau("Batch","Document Count With Leading Zeros","6 Digits","{Batch Document Count With Zeros[6]}","","<çàùBatchDocumentCountWithZero[6]>" , true),
            new EvaluateOptionCau("Batch","Document Count With Leading Zeros","7 Digits","{Batch Document Count With Zeros[7]}","","<çàùBatchDocumentCountWithZero[7]>" , true),
            new EvaluateOptionCau("Batch","Document Count With Leading Zeros","8 Digits","{Batch Document Count With Zeros[8]}","","<çàùBatchDocumentCountWithZero[8]>" , true),

            new EvaluateOptionCau("Batch","","Page Count","{Batch Page Count}","","<çàùBatchPageCount>", true),
            new EvaluateOptionCau("","","","{Batch Page Count}","","<çàùBatchPageCountWithZero[1]>" ),
            new EvaluateOptionCau("","","","{Batch Page Count With Zeros[1]}","","<çàùBatchPageCount>" ),
            new EvaluateOptionCau("Batch","Page Count With Leading Zeros","2 Digits","{Batch Page Count With Zeros[2]}","","<çàùBatchPageCountWithZero[2]>" , true),
            new EvaluateOptionCau("Batch","Page Count With Leading Zeros","3 Digits","{Batch Page Count With Zeros[3]}","","<çàùBatchPageCountWithZero[3]>" , true),
            new EvaluateOptionCau("Batch","Page Count With Leading Zeros","4 Digits","{Batch Page Count With Zeros[4]}","","<çàùBatchPageCountWithZero[4]>" , true),
            new EvaluateOptionCau("Batch","Page Count With Leading Zeros","5 Digits","{Batch Page Count With Zeros[5]}","","<çàùBatchPageCountWithZero[5]>" , true),
            new EvaluateOptionCau("Batch","Page Count With Leading Zeros","6 Digits","{Batch Page Count With Zeros[6]}","","<çàùBatchPageCountWithZero[6]>" , true),
            new EvaluateOptionCau("Batch","Page Count With Leading Zeros","7 Digits","{Batch Page Count With Zeros[7]}","","<çàùBatchPageCountWithZero[7]>" , true),
            new EvaluateOptionCau("Batch","Page Count With Leading Zeros","8 Digits","{Batch Page Count With Zeros[8]}","","<çàùBatchPageCountWithZero[8]>" , true),

            new EvaluateOptionCau("Batch","","Sheet Count","{Batch Sheet Count}","","<çàùBatchSheetCount>", true),
            new EvaluateOptionCau("","","","{Batch Sheet Count}","","<çàùBatchSheetCountWithZero[1]>" ),
            new EvaluateOptionCau("","","","{Batch Sheet Count With Zeros[1]}","","<çàùBatchSheetCount>" ),
            new EvaluateOptionCau("Batch","Sheet Count With Leading Zeros","2 Digits","{Batch Sheet Count With Zeros[2]}","","<çàùBatchSheetCountWithZero[2]>" , true),
            new EvaluateOptionCau("Batch","Sheet Count With Leading Zeros","3 Digits","{Batch Sheet Count With Zeros[3]}","","<çàùBatchSheetCountWithZero[3]>" , true),
            new EvaluateOptionCau("Batch","Sheet Count With Leading Zeros","4 Digits","{Batch Sheet Count With Zeros[4]}","","<çàùBatchSheetCountWithZero[4]>" , true),
            new EvaluateOptionCau("Batch","Sheet Count With Leading Zeros","5 Digits","{Batch Sheet Count With Zeros[5]}","","<çàùBatchSheetCountWithZero[5]>" , true),
            new EvaluateOptionCau("Batch","Sheet Count With Leading Zeros","6 Digits","{Batch Sheet Count With Zeros[6]}","","<çàùBatchSheetCountWithZero[6]>" , true),
            new EvaluateOptionCau("Batch","Sheet Count With Leading Zeros","7 Digits","{Batch Sheet Count With Zeros[7]}","","<çàùBatchSheetCountWithZero[7]>" , true),
            new EvaluateOptionCau("Batch","Sheet Count With Leading Zeros","8 Digits","{Batch Sheet Count With Zeros[8]}","","<çàùBatchSheetCountWithZero[8]>" , true),

            new EvaluateOptionCau("Batch","Export Date","System Format","{Batch Export Date[System Format]}","","<çàùBatchDate>", true),
            new EvaluateOptionCau("Batch","Export Date","DDMMYYYY - Date","{Batch Export Date[DDMMYYYY]}","","<çàùBatchDDMMYYYY>" , true),
            new EvaluateOptionCau("Batch","Export Date","MMDDYYYY - Date","{Batch Export Date[MMDDYYYY]}","","<çàùBatchMMDDYYYY>" , true),
            new EvaluateOptionCau("Batch","Export Date","YYYYMMDD - Date","{Batch Export Date[YYYYMMDD]}","","<çàùBatchYYYYMMDD>" , true),
            new EvaluateOptionCau("Batch","Export Date","JJJ - Julian day of year (001 - 365/366)","{Batch Export Date[JJJ]}","","<çàùBatchJJJ>" , true),
            new EvaluateOptionCau("Batch","Export Date","YYJJJ - Julian date","{Batch Export Date[YYJJJ]}","","<çàùBatchYYJJJ>" , true),
            new EvaluateOptionCau("Batch","Export Date","DD - Day of month (01 - 28/29/30/31)","{Batch Export Date[DD]}","","<çàùBatchDD>" , true),
            new EvaluateOptionCau("Batch","Export Date","DDD - Day of week (Mon - Sun)","{Batch Export Date[DDD]}","","<çàùBatchDDD>" , true),
            new EvaluateOptionCau("Batch","Export Date","MM - Month (01 - 12)","{Batch Export Date[MM]}","","<çàùBatchMM>" , true),
            new EvaluateOptionCau("Batch","Export Date","MMM - Month (Jan - Dec)","{Batch Export Date[MMM]}","","<çàùBatchMMM>" , true),
            new EvaluateOptionCau("Batch","Export Date","YY - Year (short)","{Batch Export Date[YY]}","","<çàùBatchYY>" , true),
            new EvaluateOptionCau("Batch","Export Date","YYYY- Year (full)","{Batch Export Date[YYYY]}","","<çàùBatchYYYY>" , true),

            new EvaluateOptionCau("Batch","Export Time","System Format","{Batch Export Time[System Format]}","","<çàùBatchTime>", true),
            new EvaluateOptionCau("Batch","Export Time","HHmmss - Time (24-hour format)","{Batch Export Time[HHmmss]}","","<çàùBatchHHmmss>" , true),
            new EvaluateOptionCau("Batch","Export Time","hhmmsstt - Time (12-hour format)","{Batch Export Time[hhmmsstt]}","","<çàùBatchhhmmsstt>" , true),
            new EvaluateOptionCau("Batch","Export Time","HH - Hour (24-hour format)","{Batch Export Time[HH]}","","<çàùBatchHH>" , true),
            new EvaluateOptionCau("Batch","Export Time","hh - Hour (12-hour format)","{Batch Export Time[hh]}","","<çàùBatchhh>" , true),
            new EvaluateOptionCau("Batch","Export Time","mm - Minute","{Batch Export Time[mm]}","","<çàùBatchmm>" , true),
            new EvaluateOptionCau("Batch","Export Time","ss - Second","{Batch Export Time[ss]}","","<çàùBatchss>" , true),
            new EvaluateOptionCau("Batch","Export Time","tt - AM/PM","{Batch Export Time[tt]}","","<çàùBatchtt>" , true),

            new EvaluateOptionCau("","","","{DDMMYYYY}","","<çàùBatchDDMMYYYY>"),
            new EvaluateOptionCau("","","","{MMDDYYYY}","","<çàùBatchMMDDYYYY>"),
            new EvaluateOptionCau("","","","{YYYYMMDD}","","<çàùBatchYYYYMMDD>"),
            new EvaluateOptionCau("","","","{JJJ}","","<çàùBatchJJJ>"),
            new EvaluateOptionCau("","","","{YYJJJ}","","<çàùBatchYYJJJ>"),
            new EvaluateOptionCau("","","","{DD}","","<çàùBatchDD>"),
            new EvaluateOptionCau("","","","{DDD}","","<çàùBatchDDD>"),
            new EvaluateOptionCau("","","","{MM}","","<çàùBatchMM>"),
            new EvaluateOptionCau("","","","{MMM}","","<çàùBatchMMM>"),
            new EvaluateOptionCau("","","","{YY}","","<çàùBatchYY>"),
            new EvaluateOptionCau("","","","{YYYY}","","<çàùBatchYYYY>"),
            new EvaluateOptionCau("","","","{HHmmss}","","<çàùBatchHHmmss>"),
            new EvaluateOptionCau("","","","{hhmmsstt}","","<çàùBatchhhmmsstt>"),
            new EvaluateOptionCau("","","","{HH}","","<çàùBatchHH>"),
            new EvaluateOptionCau("","","","{hh}","","<çàùBatchhh>"),
            new EvaluateOptionCau("","","","{mm}","","<çàùBatchmm>"),
            new EvaluateOptionCau("","","","{ss}","","<çàùBatchss>"),
            new EvaluateOptionCau("","","","{tt}","","<çàùBatchtt>"),
             new EvaluateOptionCau("Document","Index Values","Field 1","{Document Index Value[1]}","","<çàùexValue1>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 2","{Document Index Value[2]}","","<çàùexValue2>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 3","{Document Index Value[3]}","","<çàùexValue3>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 4","{Document Index Value[4]}","","<çàùexValue4>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 5","{Document Index Value[5]}","","<çàùexValue5>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 6","{Document Index Value[6]}","","<çàùexValue6>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 7","{Document Index Value[7]}","","<çàùexValue7>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 8","{Document Index Value[8]}","","<çàùexValue8>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 9","{Document Index Value[9]}","","<çàùexValue9>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 10","{Document Index Value[10]}","","<çàùexValue10>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 11","{Document Index Value[11]}","","<çàùexValue11>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 12","{Document Index Value[12]}","","<çàùexValue12>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 13","{Document Index Value[13]}","","<çàùexValue13>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 14","{Document Index Value[14]}","","<çàùexValue14>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 15","{Document Index Value[15]}","","<çàùexValue15>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 16","{Document Index Value[16]}","","<çàùexValue16>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 17","{Document Index Value[17]}","","<çàùexValue17>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 18","{Document Index Value[18]}","","<çàùexValue18>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 19","{Document Index Value[19]}","","<çàùexValue19>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 20","{Document Index Value[20]}","","<çàùexValue20>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 21","{Document Index Value[21]}","","<çàùexValue21>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 22","{Document Index Value[22]}","","<çàùexValue22>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 23","{Document Index Value[23]}","","<çàùexValue23>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 24","{Document Index Value[24]}","","<çàùexValue24>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 25","{Document Index Value[25]}","","<çàùexValue25>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 26","{Document Index Value[26]}","","<çàùexValue26>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 27","{Document Index Value[27]}","","<çàùexValue27>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 28","{Document Index Value[28]}","","<çàùexValue28>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 29","{Document Index Value[29]}","","<çàùexValue29>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 30","{Document Index Value[30]}","","<çàùexValue30>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 31","{Document Index Value[31]}","","<çàùexValue31>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 32","{Document Index Value[32]}","","<çàùexValue32>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 33","{Document Index Value[33]}","","<çàùexValue33>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 34","{Document Index Value[34]}","","<çàùexValue34>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 35","{Document Index Value[35]}","","<çàùexValue35>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 36","{Document Index Value[36]}","","<çàùexValue36>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 37","{Document Index Value[37]}","","<çàùexValue37>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 38","{Document Index Value[38]}","","<çàùexValue38>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 39","{Document Index Value[39]}","","<çàùexValue39>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 40","{Document Index Value[40]}","","<çàùexValue40>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 41","{Document Index Value[41]}","","<çàùexValue41>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 42","{Document Index Value[42]}","","<çàùexValue42>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 43","{Document Index Value[43]}","","<çàùexValue43>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 44","{Document Index Value[44]}","","<çàùexValue44>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 45","{Document Index Value[45]}","","<çàùexValue45>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 46","{Document Index Value[46]}","","<çàùexValue46>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 47","{Document Index Value[47]}","","<çàùexValue47>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 48","{Document Index Value[48]}","","<çàùexValue48>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 49","{Document Index Value[49]}","","<çàùexValue49>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 50","{Document Index Value[50]}","","<çàùexValue50>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 51","{Document Index Value[51]}","","<çàùexValue51>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 52","{Document Index Value[52]}","","<çàùexValue52>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 53","{Document Index Value[53]}","","<çàùexValue53>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 54","{Document Index Value[54]}","","<çàùexValue54>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 55","{Document Index Value[55]}","","<çàùexValue55>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 56","{Document Index Value[56]}","","<çàùexValue56>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 57","{Document Index Value[57]}","","<çàùexValue57>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 58","{Document Index Value[58]}","","<çàùexValue58>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 59","{Document Index Value[59]}","","<çàùexValue59>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 60","{Document Index Value[60]}","","<çàùexValue60>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 61","{Document Index Value[61]}","","<çàùexValue61>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 62","{Document Index Value[62]}","","<çàùexValue62>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 63","{Document Index Value[63]}","","<çàùexValue63>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 64","{Document Index Value[64]}","","<çàùexValue64>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 65","{Document Index Value[65]}","","<çàùexValue65>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 66","{Document Index Value[66]}","","<çàùexValue66>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 67","{Document Index Value[67]}","","<çàùexValue67>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 68","{Document Index Value[68]}","","<çàùexValue68>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 69","{Document Index Value[69]}","","<çàùexValue69>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 70","{Document Index Value[70]}","","<çàùexValue70>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 71","{Document Index Value[71]}","","<çàùexValue71>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 72","{Document Index Value[72]}","","<çàùexValue72>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 73","{Document Index Value[73]}","","<çàùexValue73>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 74","{Document Index Value[74]}","","<çàùexValue74>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 75","{Document Index Value[75]}","","<çàùexValue75>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 76","{Document Index Value[76]}","","<çàùexValue76>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 77","{Document Index Value[77]}","","<çàùexValue77>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 78","{Document Index Value[78]}","","<çàùexValue78>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 79","{Document Index Value[79]}","","<çàùexValue79>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 80","{Document Index Value[80]}","","<çàùexValue80>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 81","{Document Index Value[81]}","","<çàùexValue81>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 82","{Document Index Value[82]}","","<çàùexValue82>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 83","{Document Index Value[83]}","","<çàùexValue83>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 84","{Document Index Value[84]}","","<çàùexValue84>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 85","{Document Index Value[85]}","","<çàùexValue85>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 86","{Document Index Value[86]}","","<çàùexValue86>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 87","{Document Index Value[87]}","","<çàùexValue87>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 88","{Document Index Value[88]}","","<çàùexValue88>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 89","{Document Index Value[89]}","","<çàùexValue89>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 90","{Document Index Value[90]}","","<çàùexValue90>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 91","{Document Index Value[91]}","","<çàùexValue91>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 92","{Document Index Value[92]}","","<çàùexValue92>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 93","{Document Index Value[93]}","","<çàùexValue93>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 94","{Document Index Value[94]}","","<çàùexValue94>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 95","{Document Index Value[95]}","","<çàùexValue95>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 96","{Document Index Value[96]}","","<çàùexValue96>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 97","{Document Index Value[97]}","","<çàùexValue97>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 98","{Document Index Value[98]}","","<çàùexValue98>" , true),
            new EvaluateOptionCau("Document","Index Values","Field 99","{Document Index Value[99]}","","<çàùexValue99>" , true),
            new EvaluateOptionCau("","","","{IndexValue1}","","<çàùexValue1>"),
            new EvaluateOptionCau("","","","{IndexValue2}","","<çàùexValue2>"),
            new EvaluateOptionCau("","","","{IndexValue3}","","<çàùexValue3>"),
            new EvaluateOptionCau("","","","{IndexValue4}","","<çàùexValue4>"),
            new EvaluateOptionCau("","","","{IndexValue5}","","<çàùexValue5>"),
            new EvaluateOptionCau("","","","{IndexValue6}","","<çàùexValue6>"),
            new EvaluateOptionCau("","","","{IndexValue7}","","<çàùexValue7>"),
            new EvaluateOptionCau("","","","{IndexValue8}","","<çàùexValue8>"),
            new EvaluateOptionCau("","","","{IndexValue9}","","<çàùexValue9>"),
            new EvaluateOptionCau("","","","{IndexValue10}","","<çàùexValue10>"),
            new EvaluateOptionCau("","","","{IndexValue11}","","<çàùexValue11>"),
            new EvaluateOptionCau("","","","{IndexValue12}","","<çàùexValue12>"),
            new EvaluateOptionCau("","","","{IndexValue13}","","<çàùexValue13>"),
            new EvaluateOptionCau("","","","{IndexValue14}","","<çàùexValue14>"),
            new EvaluateOptionCau("","","","{IndexValue15}","","<çàùexValue15>"),
            new EvaluateOptionCau("","","","{IndexValue16}","","<çàùexValue16>"),
            new EvaluateOptionCau("","","","{IndexValue17}","","<çàùexValue17>"),
            new EvaluateOptionCau("","","","{IndexValue18}","","<çàùexValue18>"),
            new EvaluateOptionCau("","","","{IndexValue19}","","<çàùexValue19>"),
            new EvaluateOptionCau("","","","{IndexValue20}","","<çàùexValue20>"),
            new EvaluateOptionCau("","","","{IndexValue21}","","<çàùexValue21>"),
            new EvaluateOptionCau("","","","{IndexValue22}","","<çàùexValue22>"),
            new EvaluateOptionCau("","","","{IndexValue23}","","<çàùexValue23>"),
            new EvaluateOptionCau("","","","{IndexValue24}","","<çàùexValue24>"),
            new EvaluateOptionCau("","","","{IndexValue25}","","<çàùexValue25>"),
            new EvaluateOptionCau("","","","{IndexValue26}","","<çàùexValue26>"),
            new EvaluateOptionCau("","","","{IndexValue27}","","<çàùexValue27>"),
            new EvaluateOptionCau("","","","{IndexValue28}","","<çàùexValue28>"),
            new EvaluateOptionCau("","","","{IndexValue29}","","<çàùexValue29>"),
            new EvaluateOptionCau("","","","{IndexValue30}","","<çàùexValue30>"),
            new EvaluateOptionCau("","","","{IndexValue31}","","<çàùexValue31>"),
            new EvaluateOptionCau("","","","{IndexValue32}","","<çàùexValue32>"),
            new EvaluateOptionCau("","","","{IndexValue33}","","<çàùexValue33>"),
            new EvaluateOptionCau("","","","{IndexValue34}","","<çàùexValue34>"),
            new EvaluateOptionCau("","","","{IndexValue35}","","<çàùexValue35>"),
            new EvaluateOptionCau("","","","{IndexValue36}","","<çàùexValue36>"),
            new EvaluateOptionCau("","","","{IndexValue37}","","<çàùexValue37>"),
            new EvaluateOptionCau("","","","{IndexValue38}","","<çàùexValue38>"),
            new EvaluateOptionCau("","","","{IndexValue39}","","<çàùexValue39>"),
            new EvaluateOptionCau("","","","{IndexValue40}","","<çàùexValue40>"),
            new EvaluateOptionCau("","","","{IndexValue41}","","<çàùexValue41>"),
            new EvaluateOptionCau("","","","{IndexValue42}","","<çàùexValue42>"),
            new EvaluateOptionCau("","","","{IndexValue43}","","<çàùexValue43>"),
            new EvaluateOptionCau("","","","{IndexValue44}","","<çàùexValue44>"),
            new EvaluateOptionCau("","","","{IndexValue45}","","<çàùexValue45>"),
            new EvaluateOptionCau("","","","{IndexValue46}","","<çàùexValue46>"),
            new EvaluateOptionCau("","","","{IndexValue47}","","<çàùexValue47>"),
            new EvaluateOptionCau("","","","{IndexValue48}","","<çàùexValue48>"),
            new EvaluateOptionCau("","","","{IndexValue49}","","<çàùexValue49>"),
            new EvaluateOptionCau("","","","{IndexValue50}","","<çàùexValue50>"),
            new EvaluateOptionCau("","","","{IndexValue51}","","<çàùexValue51>"),
            new EvaluateOptionCau("","","","{IndexValue52}","","<çàùexValue52>"),
            new EvaluateOptionCau("","","","{IndexValue53}","","<çàùexValue53>"),
            new EvaluateOptionCau("","","","{IndexValue54}","","<çàùexValue54>"),
            new EvaluateOptionCau("","","","{IndexValue55}","","<çàùexValue55>"),
            new EvaluateOptionCau("","","","{IndexValue56}","","<çàùexValue56>"),
            new EvaluateOptionCau("","","","{IndexValue57}","","<çàùexValue57>"),
            new EvaluateOptionCau("","","","{IndexValue58}","","<çàùexValue58>"),
            new EvaluateOptionCau("","","","{IndexValue59}","","<çàùexValue59>"),
            new EvaluateOptionCau("","","","{IndexValue60}","","<çàùexValue60>"),
            new EvaluateOptionCau("","","","{IndexValue61}","","<çàùexValue61>"),
            new EvaluateOptionCau("","","","{IndexValue62}","","<çàùexValue62>"),
            new EvaluateOptionCau("","","","{IndexValue63}","","<çàùexValue63>"),
            new EvaluateOptionCau("","","","{IndexValue64}","","<çàùexValue64>"),
            new EvaluateOptionCau("","","","{IndexValue65}","","<çàùexValue65>"),
            new EvaluateOptionCau("","","","{IndexValue66}","","<çàùexValue66>"),
            new EvaluateOptionCau("","","","{IndexValue67}","","<çàùexValue67>"),
            new EvaluateOptionCau("","","","{IndexValue68}","","<çàùexValue68>"),
            new EvaluateOptionCau("","","","{IndexValue69}","","<çàùexValue69>"),
            new EvaluateOptionCau("","","","{IndexValue70}","","<çàùexValue70>"),
            new EvaluateOptionCau("","","","{IndexValue71}","","<çàùexValue71>"),
            new EvaluateOptionCau("","","","{IndexValue72}","","<çàùexValue72>"),
            new EvaluateOptionCau("","","","{IndexValue73}","","<çàùexValue73>"),
            new EvaluateOptionCau("","","","{IndexValue74}","","<çàùexValue74>"),
            new EvaluateOptionCau("","","","{IndexValue75}","","<çàùexValue75>"),
            new EvaluateOptionCau("","","","{IndexValue76}","","<çàùexValue76>"),
            new EvaluateOptionCau("","","","{IndexValue77}","","<çàùexValue77>"),
            new EvaluateOptionCau("","","","{IndexValue78}","","<çàùexValue78>"),
            new EvaluateOptionCau("","","","{IndexValue79}","","<çàùexValue79>"),
            new EvaluateOptionCau("","","","{IndexValue80}","","<çàùexValue80>"),
            new EvaluateOptionCau("","","","{IndexValue81}","","<çàùexValue81>"),
            new EvaluateOptionCau("","","","{IndexValue82}","","<çàùexValue82>"),
            new EvaluateOptionCau("","","","{IndexValue83}","","<çàùexValue83>"),
            new EvaluateOptionCau("","","","{IndexValue84}","","<çàùexValue84>"),
            new EvaluateOptionCau("","","","{IndexValue85}","","<çàùexValue85>"),
            new EvaluateOptionCau("","","","{IndexValue86}","","<çàùexValue86>"),
            new EvaluateOptionCau("","","","{IndexValue87}","","<çàùexValue87>"),
            new EvaluateOptionCau("","","","{IndexValue88}","","<çàùexValue88>"),
            new EvaluateOptionCau("","","","{IndexValue89}","","<çàùexValue89>"),
            new EvaluateOptionCau("","","","{IndexValue90}","","<çàùexValue90>"),
            new EvaluateOptionCau("","","","{IndexValue91}","","<çàùexValue91>"),
            new EvaluateOptionCau("","","","{IndexValue92}","","<çàùexValue92>"),
            new EvaluateOptionCau("","","","{IndexValue93}","","<çàùexValue93>"),
            new EvaluateOptionCau("","","","{IndexValue94}","","<çàùexValue94>"),
            new EvaluateOptionCau("","","","{IndexValue95}","","<çàùexValue95>"),
            new EvaluateOptionCau("","","","{IndexValue96}","","<çàùexValue96>"),
            new EvaluateOptionCau("","","","{IndexValue97}","","<çàùexValue97>"),
            new EvaluateOptionCau("","","","{IndexValue98}","","<çàùexValue98>"),
            new EvaluateOptionCau("","","","{IndexValue99}","","<çàùexValue99>"),
        };


    }
}
