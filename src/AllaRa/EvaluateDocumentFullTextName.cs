/*
 * Fills a text template with values for one exported document: batch details, document numbers and
 * counts, export dates and times, index field values, the original file name, a sequence counter
 * and a file extension. A caller passes all of these to the eleven-argument Evaluate, which stores
 * them in instance fields and then runs the inherited single-argument Evaluate on the template.
 * OptionValue reads those stored fields to turn each angle-bracket tag into text. The static
 * option table pairs brace-style placeholders with those tags and is handed out through Options.
 * One shared instance is reached through Instance, so the stored fields always hold the values
 * from the most recent Evaluate call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GALRANIA.Common;
using MainForm;

namespace AllaRa
{
  /// <summary>
  /// Text evaluator for document names built from batch, document, index and counter values. The
  /// class keeps per-call state in instance fields rather than passing it down the call chain.
  /// Because of that, the values OptionValue reports are whatever the last call to the
  /// eleven-argument Evaluate stored, and the two methods must be used in that order.
  /// </summary>
  class EvaluateDocumentFullTextName : EvaluateText
  {
    /// <summary>
    /// Batch name copied in by Evaluate and returned unchanged for the &lt;BatchName&gt; tag; it
    /// starts as an empty string until the first Evaluate call.
    /// </summary>
    private String m_BatchName = String.Empty;
    /// <summary>
    /// Batch export moment used by every &lt;Batch...&gt; date and time tag. It defaults to the
    /// moment this instance was created, which is what OptionValue would format if it ran before
    /// any Evaluate call stored a real value.
    /// </summary>
    private DateTime m_BatchExportTime = DateTime.Now;
    /// <summary>
    /// Batch page number behind &lt;BatchImageNumber&gt; and the zero-padded
    /// &lt;BatchImageNumberWithZero[n]&gt; tags; zero until Evaluate sets it.
    /// </summary>
    private int m_BatchPageNumber = 0;
    /// <summary>
    /// Document number behind &lt;DocNumber&gt; and the zero-padded &lt;DocNumberWithZero[n]&gt;
    /// tags; zero until Evaluate sets it.
    /// </summary>
    private int m_DocumentNumber = 0;
    /// <summary>
    /// Page count of the current document, used by &lt;DocImageCount&gt; and the zero-padded
    /// &lt;DocImageCountWithZero[n]&gt; tags.
    /// </summary>
    private int m_DocumentPageCount = 0;
    /// <summary>
    /// Document export moment used by every &lt;Doc...&gt; date and time tag; like the batch time,
    /// it defaults to the moment this instance was created.
    /// </summary>
    private DateTime m_DocumentExportTime = DateTime.Now;
    /// <summary>
    /// Index field values, read by position: tag &lt;IndexValueN&gt; reads entry N-1. Evaluate
    /// replaces this starting empty list with the caller's list reference, so the list is not
    /// copied and later changes the caller makes to it are seen by later tag lookups.
    /// </summary>
    private List<String> m_IndexFieldValues = new List<String>();
    /// <summary>
    /// Original file name returned as-is for &lt;OriginalFileName&gt;; empty until Evaluate sets
    /// it.
    /// </summary>
    private String m_OriginalFileName = String.Empty;
    /// <summary>
    /// Counter behind every &lt;SequenceCounter...&gt; tag. The plain &lt;SequenceCounter&gt; form
    /// treats the value 1 specially and returns nothing for it.
    /// </summary>
    private int m_SequenceNumber = 0;
    /// <summary>
    /// Extension text returned for both &lt;FileTypeExtension&gt; and
    /// &lt;FileTypeExtensionWithTmp&gt;; this class formats the two tags identically.
    /// </summary>
    private String m_FileTypeExtension = String.Empty;

    /// <summary>
    /// Fixed display label for this evaluator; it is the same on every call and does not depend on
    /// any stored field.
    /// </summary>
    internal override String Label()
    {
      return "Document Full Text Name";
    }

    /// <summary>
    /// Backing field for the shared instance; it stays null until Instance is first read.
    /// </summary>
    static private EvaluateDocumentFullTextName m_Instance = null;
    /// <summary>
    /// Shared instance accessor. The object is created on first read and the same one is returned
    /// on every later read, so every caller that goes through Instance shares the ten stored fields
    /// set by Evaluate.
    /// </summary>
    static internal EvaluateDocumentFullTextName Instance
    {
      get
      {
        // The object is built only when none exists yet; once set, the field is never reset to
        // null in this class.
        if (null == m_Instance)
        {
          m_Instance = new EvaluateDocumentFullTextName();
        }
        return m_Instance;
      }
    }

    /// <summary>
    /// Option table. Each entry pairs a brace-delimited placeholder with the angle-bracket tag that
    /// OptionValue's switch recognizes, e.g. {Batch Name} with &lt;BatchName&gt;. Entries with
    /// all-empty strings carry no placeholder or tag. Some placeholders appear twice with different
    /// tags, e.g. {Batch Page Number} with &lt;BatchImageNumber&gt; and with
    /// &lt;BatchImageNumberWithZero[1]&gt;; OptionValue formats both tags the same way, so either
    /// pairing gives the same text. The short forms such as {DDMMYYYY} or {HH} map onto the batch
    /// tags, not the document tags. Index placeholders cover fields 1 to 99, matching the 99 index
    /// cases in OptionValue.
    /// </summary>
    static readonly EvaluateOption[] m_EvaluateOptions =
      new EvaluateOption[] 
			{new EvaluateOption("", "", "Clear", "", "", "", true),
			 new EvaluateOption("", "", "", "", "", ""),
			 new EvaluateOption("", "", @"\ - Folder separator", @"\", "", "", true),
			 new EvaluateOption("", "", "My text here", "My text here", "This is an example. You can type in any text you want.", "", true),
			 new EvaluateOption("", "", "", "", "", ""),
			 new EvaluateOption("", "", "User Name", "{User Name}", "", "<UserName>", true),
			 new EvaluateOption("", "", "Station ID", "{Station ID}", "", "<StationID>", true),
			 new EvaluateOption("", "", "", "", "", ""),
			 new EvaluateOption("Batch", "", "Name", "{Batch Name}", "", "<BatchName>", true),			
       new EvaluateOption("Batch", "Export Date", "System Format", "{Batch Export Date[System Format]}", "", "<BatchDate>", true),			
       new EvaluateOption("Batch", "Export Date", "DDMMYYYY - Date", "{Batch Export Date[DDMMYYYY]}", "", "<BatchDDMMYYYY>", true),
			 new EvaluateOption("Batch", "Export Date", "MMDDYYYY - Date", "{Batch Export Date[MMDDYYYY]}", "", "<BatchMMDDYYYY>", true),
			 new EvaluateOption("Batch", "Export Date", "YYYYMMDD - Date", "{Batch Export Date[YYYYMMDD]}", "", "<BatchYYYYMMDD>", true),
			 new EvaluateOption("Batch", "Export Date", "JJJ - Julian day of year (001 - 365/366)", "{Batch Export Date[JJJ]}", "", "<BatchJJJ>", true),
			 new EvaluateOption("Batch", "Export Date", "YYJJJ - Julian date", "{Batch Export Date[YYJJJ]}", "", "<BatchYYJJJ>", true),
			 new EvaluateOption("Batch", "Export Date", "DD - Day of month (01 - 28/29/30/31)", "{Batch Export Date[DD]}", "", "<BatchDD>", true),
			 new EvaluateOption("Batch", "Export Date", "DDD - Day of week (Mon - Sun)", "{Batch Export Date[DDD]}", "", "<BatchDDD>", true),
			 new EvaluateOption("Batch", "Export Date", "MM - Month (01 - 12)", "{Batch Export Date[MM]}", "", "<BatchMM>", true),
			 new EvaluateOption("Batch", "Export Date", "MMM - Month (Jan - Dec)", "{Batch Export Date[MMM]}", "", "<BatchMMM>", true),
			 new EvaluateOption("Batch", "Export Date", "YY - Year (short)", "{Batch Export Date[YY]}", "", "<BatchYY>", true),
			 new EvaluateOption("Batch", "Export Date", "YYYY- Year (full)", "{Batch Export Date[YYYY]}", "", "<BatchYYYY>", true),
			 new EvaluateOption("Batch", "Export Time", "System Format", "{Batch Export Time[System Format]}", "", "<BatchTime>", true),
			 new EvaluateOption("Batch", "Export Time", "HHmmss - Time (24-hour format)", "{Batch Export Time[HHmmss]}", "", "<BatchHHmmss>", true),
			 new EvaluateOption("Batch", "Export Time", "hhmmsstt - Time (12-hour format)", "{Batch Export Time[hhmmsstt]}", "", "<Batchhhmmsstt>", true),
			 new EvaluateOption("Batch", "Export Time", "HH - Hour (24-hour format)", "{Batch Export Time[HH]}", "", "<BatchHH>", true),
			 new EvaluateOption("Batch", "Export Time", "hh - Hour (12-hour format)", "{Batch Export Time[hh]}", "", "<Batchhh>", true),
			 new EvaluateOption("Batch", "Export Time", "mm - Minute", "{Batch Export Time[mm]}", "", "<Batchmm>", true),
			 new EvaluateOption("Batch", "Export Time", "ss - Second", "{Batch Export Time[ss]}", "", "<Batchss>", true),
			 new EvaluateOption("Batch", "Export Time", "tt - AM/PM", "{Batch Export Time[tt]}", "", "<Batchtt>", true),
			 new EvaluateOption("", "", "", "{DDMMYYYY}", "", "<BatchDDMMYYYY>"),
			 new EvaluateOption("", "", "", "{MMDDYYYY}", "", "<BatchMMDDYYYY>"),
			 new EvaluateOption("", "", "", "{YYYYMMDD}", "", "<BatchYYYYMMDD>"),
			 new EvaluateOption("", "", "", "{JJJ}", "", "<BatchJJJ>"),
			 new EvaluateOption("", "", "", "{YYJJJ}", "", "<BatchYYJJJ>"),
			 new EvaluateOption("", "", "", "{DD}", "", "<BatchDD>"),
			 new EvaluateOption("", "", "", "{DDD}", "", "<BatchDDD>"),
			 new EvaluateOption("", "", "", "{MM}", "", "<BatchMM>"),
			 new EvaluateOption("", "", "", "{MMM}", "", "<BatchMMM>"),
			 new EvaluateOption("", "", "", "{YY}", "", "<BatchYY>"),
			 new EvaluateOption("", "", "", "{YYYY}", "", "<BatchYYYY>"),
			 new EvaluateOption("", "", "", "{HHmmss}", "", "<BatchHHmmss>"),
			 new EvaluateOption("", "", "", "{hhmmsstt}", "", "<Batchhhmmsstt>"),
			 new EvaluateOption("", "", "", "{HH}", "", "<BatchHH>"),
			 new EvaluateOption("", "", "", "{hh}", "", "<Batchhh>"),
			 new EvaluateOption("", "", "", "{mm}", "", "<Batchmm>"),
			 new EvaluateOption("", "", "", "{ss}", "", "<Batchss>"),
			 new EvaluateOption("", "", "", "{tt}", "", "<Batchtt>"),
			 new EvaluateOption("Batch", "", "Page Number", "{Batch Page Number}", "", "<BatchImageNumber>", true),	
       new EvaluateOption("", "", "", "{Batch Page Number}", "", "<BatchImageNumberWithZero[1]>"),	
       new EvaluateOption("", "", "", "{Batch Page Number With Zeros[1]}", "", "<BatchImageNumber>"),			
       new EvaluateOption("Batch", "Page Number With Leading Zeros", "2 Digits", "{Batch Page Number With Zeros[2]}", "", "<BatchImageNumberWithZero[2]>", true),
			 new EvaluateOption("Batch", "Page Number With Leading Zeros", "3 Digits", "{Batch Page Number With Zeros[3]}", "", "<BatchImageNumberWithZero[3]>", true),
			 new EvaluateOption("Batch", "Page Number With Leading Zeros", "4 Digits", "{Batch Page Number With Zeros[4]}", "", "<BatchImageNumberWithZero[4]>", true),
			 new EvaluateOption("Batch", "Page Number With Leading Zeros", "5 Digits", "{Batch Page Number With Zeros[5]}", "", "<BatchImageNumberWithZero[5]>", true),
			 new EvaluateOption("Batch", "Page Number With Leading Zeros", "6 Digits", "{Batch Page Number With Zeros[6]}", "", "<BatchImageNumberWithZero[6]>", true),
			 new EvaluateOption("Batch", "Page Number With Leading Zeros", "7 Digits", "{Batch Page Number With Zeros[7]}", "", "<BatchImageNumberWithZero[7]>", true),
			 new EvaluateOption("Batch", "Page Number With Leading Zeros", "8 Digits", "{Batch Page Number With Zeros[8]}", "", "<BatchImageNumberWithZero[8]>", true),
			 new EvaluateOption("Document", "", "Number", "{Document Number}", "", "<DocNumber>", true),			 
       new EvaluateOption("", "", "", "{Document Number}", "", "<DocNumberWithZero[1]>"),			 
       new EvaluateOption("", "", "", "{Document Number With Zeros[1]}", "", "<DocNumber>"),			 
       new EvaluateOption("Document", "Number With Leading Zeros", "2 Digits", "{Document Number With Zeros[2]}", "", "<DocNumberWithZero[2]>", true),
			 new EvaluateOption("Document", "Number With Leading Zeros", "3 Digits", "{Document Number With Zeros[3]}", "", "<DocNumberWithZero[3]>", true),
			 new EvaluateOption("Document", "Number With Leading Zeros", "4 Digits", "{Document Number With Zeros[4]}", "", "<DocNumberWithZero[4]>", true),
			 new EvaluateOption("Document", "Number With Leading Zeros", "5 Digits", "{Document Number With Zeros[5]}", "", "<DocNumberWithZero[5]>", true),
			 new EvaluateOption("Document", "Number With Leading Zeros", "6 Digits", "{Document Number With Zeros[6]}", "", "<DocNumberWithZero[6]>", true),
			 new EvaluateOption("Document", "Number With Leading Zeros", "7 Digits", "{Document Number With Zeros[7]}", "", "<DocNumberWithZero[7]>", true),
			 new EvaluateOption("Document", "Number With Leading Zeros", "8 Digits", "{Document Number With Zeros[8]}", "", "<DocNumberWithZero[8]>", true),
			 new EvaluateOption("Document", "", "Page Count", "{Document Page Count}", "", "<DocImageCount>", true),			
       new EvaluateOption("", "", "", "{Document Page Count}", "", "<DocImageCountWithZero[1]>"),			
       new EvaluateOption("", "", "", "{Document Page Count With Zeros[1]}", "", "<DocImageCount>"),	
       new EvaluateOption("Document", "Page Count With Leading Zeros", "2 Digits", "{Document Page Count With Zeros[2]}", "", "<DocImageCountWithZero[2]>", true),
			 new EvaluateOption("Document", "Page Count With Leading Zeros", "3 Digits", "{Document Page Count With Zeros[3]}", "", "<DocImageCountWithZero[3]>", true),
			 new EvaluateOption("Document", "Page Count With Leading Zeros", "4 Digits", "{Document Page Count With Zeros[4]}", "", "<DocImageCountWithZero[4]>", true),
			 new EvaluateOption("Document", "Page Count With Leading Zeros", "5 Digits", "{Document Page Count With Zeros[5]}", "", "<DocImageCountWithZero[5]>", true),
			 new EvaluateOption("Document", "Page Count With Leading Zeros", "6 Digits", "{Document Page Count With Zeros[6]}", "", "<DocImageCountWithZero[6]>", true),
			 new EvaluateOption("Document", "Page Count With Leading Zeros", "7 Digits", "{Document Page Count With Zeros[7]}", "", "<DocImageCountWithZero[7]>", true),
			 new EvaluateOption("Document", "Page Count With Leading Zeros", "8 Digits", "{Document Page Count With Zeros[8]}", "", "<DocImageCountWithZero[8]>", true),
			 new EvaluateOption("Document", "Export Date", "System Format", "{Document Export Date[System Format]}", "", "<DocDate>", true),			
       new EvaluateOption("Document", "Export Date", "DDMMYYYY - Date", "{Document Export Date[DDMMYYYY]}", "", "<DocDDMMYYYY>", true),
			 new EvaluateOption("Document", "Export Date", "MMDDYYYY - Date", "{Document Export Date[MMDDYYYY]}", "", "<DocMMDDYYYY>", true),
			 new EvaluateOption("Document", "Export Date", "YYYYMMDD - Date", "{Document Export Date[YYYYMMDD]}", "", "<DocYYYYMMDD>", true),
			 new EvaluateOption("Document", "Export Date", "JJJ - Julian day of year (001 - 365/366)", "{Document Export Date[JJJ]}", "", "<DocJJJ>", true),
			 new EvaluateOption("Document", "Export Date", "YYJJJ - Julian date", "{Document Export Date[YYJJJ]}", "", "<DocYYJJJ>", true),
			 new EvaluateOption("Document", "Export Date", "DD - Day of month (01 - 28/29/30/31)", "{Document Export Date[DD]}", "", "<DocDD>", true),
			 new EvaluateOption("Document", "Export Date", "DDD - Day of week (Mon - Sun)", "{Document Export Date[DDD]}", "", "<DocDDD>", true),
			 new EvaluateOption("Document", "Export Date", "MM - Month (01 - 12)", "{Document Export Date[MM]}", "", "<DocMM>", true),
			 new EvaluateOption("Document", "Export Date", "MMM - Month (Jan - Dec)", "{Document Export Date[MMM]}", "", "<DocMMM>", true),
			 new EvaluateOption("Document", "Export Date", "YY - Year (short)", "{Document Export Date[YY]}", "", "<DocYY>", true),
			 new EvaluateOption("Document", "Export Date", "YYYY - Year (full)", "{Document Export Date[YYYY]}", "", "<DocYYYY>", true),
			 new EvaluateOption("Document", "Export Time", "System Format", "{Document Export Time[System Format]}", "", "<DocTime>", true),
			 new EvaluateOption("Document", "Export Time", "HHmmss - Time (24-hour format)", "{Document Export Time[HHmmss]}", "", "<DocHHmmss>", true),
			 new EvaluateOption("Document", "Export Time", "hhmmsstt - Time (12-hour format)", "{Document Export Time[hhmmsstt]}", "", "<Dochhmmsstt>", true),
			 new EvaluateOption("Document", "Export Time", "HH - Hour (24-hour format)", "{Document Export Time[HH]}", "", "<DocHH>", true),
			 new EvaluateOption("Document", "Export Time", "hh - Hour (12-hour format)", "{Document Export Time[hh]}", "", "<Dochh>", true),
			 new EvaluateOption("Document", "Export Time", "mm - Minute", "{Document Export Time[mm]}", "", "<Docmm>", true),
			 new EvaluateOption("Document", "Export Time", "ss - Second", "{Document Export Time[ss]}", "", "<Docss>", true),
			 new EvaluateOption("Document", "Export Time", "tt - AM/PM", "{Document Export Time[tt]}", "", "<Doctt>", true),
			 new EvaluateOption("Document", "Index Values", "Field 1", "{Document Index Value[1]}", "", "<IndexValue1>", true),
			 new EvaluateOption("Document", "Index Values", "Field 2", "{Document Index Value[2]}", "", "<IndexValue2>", true),
			 new EvaluateOption("Document", "Index Values", "Field 3", "{Document Index Value[3]}", "", "<IndexValue3>", true),
			 new EvaluateOption("Document", "Index Values", "Field 4", "{Document Index Value[4]}", "", "<IndexValue4>", true),
			 new EvaluateOption("Document", "Index Values", "Field 5", "{Document Index Value[5]}", "", "<IndexValue5>", true),
			 new EvaluateOption("Document", "Index Values", "Field 6", "{Document Index Value[6]}", "", "<IndexValue6>", true),
			 new EvaluateOption("Document", "Index Values", "Field 7", "{Document Index Value[7]}", "", "<IndexValue7>", true),
			 new EvaluateOption("Document", "Index Values", "Field 8", "{Document Index Value[8]}", "", "<IndexValue8>", true),
			 new EvaluateOption("Document", "Index Values", "Field 9", "{Document Index Value[9]}", "", "<IndexValue9>", true),
			 new EvaluateOption("Document", "Index Values", "Field 10", "{Document Index Value[10]}", "", "<IndexValue10>", true),
			 new EvaluateOption("Document", "Index Values", "Field 11", "{Document Index Value[11]}", "", "<IndexValue11>", true),
			 new EvaluateOption("Document", "Index Values", "Field 12", "{Document Index Value[12]}", "", "<IndexValue12>", true),
			 new EvaluateOption("Document", "Index Values", "Field 13", "{Document Index Value[13]}", "", "<IndexValue13>", true),
			 new EvaluateOption("Document", "Index Values", "Field 14", "{Document Index Value[14]}", "", "<IndexValue14>", true),
			 new EvaluateOption("Document", "Index Values", "Field 15", "{Document Index Value[15]}", "", "<IndexValue15>", true),
			 new EvaluateOption("Document", "Index Values", "Field 16", "{Document Index Value[16]}", "", "<IndexValue16>", true),
			 new EvaluateOption("Document", "Index Values", "Field 17", "{Document Index Value[17]}", "", "<IndexValue17>", true),
			 new EvaluateOption("Document", "Index Values", "Field 18", "{Document Index Value[18]}", "", "<IndexValue18>", true),
			 new EvaluateOption("Document", "Index Values", "Field 19", "{Document Index Value[19]}", "", "<IndexValue19>", true),
			 new EvaluateOption("Document", "Index Values", "Field 20", "{Document Index Value[20]}", "", "<IndexValue20>", true),
			 new EvaluateOption("Document", "Index Values", "Field 21", "{Document Index Value[21]}", "", "<IndexValue21>", true),
			 new EvaluateOption("Document", "Index Values", "Field 22", "{Document Index Value[22]}", "", "<IndexValue22>", true),
			 new EvaluateOption("Document", "Index Values", "Field 23", "{Document Index Value[23]}", "", "<IndexValue23>", true),
			 new EvaluateOption("Document", "Index Values", "Field 24", "{Document Index Value[24]}", "", "<IndexValue24>", true),
			 new EvaluateOption("Document", "Index Values", "Field 25", "{Document Index Value[25]}", "", "<IndexValue25>", true),
			 new EvaluateOption("Document", "Index Values", "Field 26", "{Document Index Value[26]}", "", "<IndexValue26>", true),
			 new EvaluateOption("Document", "Index Values", "Field 27", "{Document Index Value[27]}", "", "<IndexValue27>", true),
			 new EvaluateOption("Document", "Index Values", "Field 28", "{Document Index Value[28]}", "", "<IndexValue28>", true),
			 new EvaluateOption("Document", "Index Values", "Field 29", "{Document Index Value[29]}", "", "<IndexValue29>", true),
			 new EvaluateOption("Document", "Index Values", "Field 30", "{Document Index Value[30]}", "", "<IndexValue30>", true),
			 new EvaluateOption("Document", "Index Values", "Field 31", "{Document Index Value[31]}", "", "<IndexValue31>", true),
			 new EvaluateOption("Document", "Index Values", "Field 32", "{Document Index Value[32]}", "", "<IndexValue32>", true),
			 new EvaluateOption("Document", "Index Values", "Field 33", "{Document Index Value[33]}", "", "<IndexValue33>", true),
			 new EvaluateOption("Document", "Index Values", "Field 34", "{Document Index Value[34]}", "", "<IndexValue34>", true),
			 new EvaluateOption("Document", "Index Values", "Field 35", "{Document Index Value[35]}", "", "<IndexValue35>", true),
			 new EvaluateOption("Document", "Index Values", "Field 36", "{Document Index Value[36]}", "", "<IndexValue36>", true),
			 new EvaluateOption("Document", "Index Values", "Field 37", "{Document Index Value[37]}", "", "<IndexValue37>", true),
			 new EvaluateOption("Document", "Index Values", "Field 38", "{Document Index Value[38]}", "", "<IndexValue38>", true),
			 new EvaluateOption("Document", "Index Values", "Field 39", "{Document Index Value[39]}", "", "<IndexValue39>", true),
			 new EvaluateOption("Document", "Index Values", "Field 40", "{Document Index Value[40]}", "", "<IndexValue40>", true),
			 new EvaluateOption("Document", "Index Values", "Field 41", "{Document Index Value[41]}", "", "<IndexValue41>", true),
			 new EvaluateOption("Document", "Index Values", "Field 42", "{Document Index Value[42]}", "", "<IndexValue42>", true),
			 new EvaluateOption("Document", "Index Values", "Field 43", "{Document Index Value[43]}", "", "<IndexValue43>", true),
			 new EvaluateOption("Document", "Index Values", "Field 44", "{Document Index Value[44]}", "", "<IndexValue44>", true),
			 new EvaluateOption("Document", "Index Values", "Field 45", "{Document Index Value[45]}", "", "<IndexValue45>", true),
			 new EvaluateOption("Document", "Index Values", "Field 46", "{Document Index Value[46]}", "", "<IndexValue46>", true),
			 new EvaluateOption("Document", "Index Values", "Field 47", "{Document Index Value[47]}", "", "<IndexValue47>", true),
			 new EvaluateOption("Document", "Index Values", "Field 48", "{Document Index Value[48]}", "", "<IndexValue48>", true),
			 new EvaluateOption("Document", "Index Values", "Field 49", "{Document Index Value[49]}", "", "<IndexValue49>", true),
			 new EvaluateOption("Document", "Index Values", "Field 50", "{Document Index Value[50]}", "", "<IndexValue50>", true),
			 new EvaluateOption("Document", "Index Values", "Field 51", "{Document Index Value[51]}", "", "<IndexValue51>", true),
			 new EvaluateOption("Document", "Index Values", "Field 52", "{Document Index Value[52]}", "", "<IndexValue52>", true),
			 new EvaluateOption("Document", "Index Values", "Field 53", "{Document Index Value[53]}", "", "<IndexValue53>", true),
			 new EvaluateOption("Document", "Index Values", "Field 54", "{Document Index Value[54]}", "", "<IndexValue54>", true),
			 new EvaluateOption("Document", "Index Values", "Field 55", "{Document Index Value[55]}", "", "<IndexValue55>", true),
			 new EvaluateOption("Document", "Index Values", "Field 56", "{Document Index Value[56]}", "", "<IndexValue56>", true),
			 new EvaluateOption("Document", "Index Values", "Field 57", "{Document Index Value[57]}", "", "<IndexValue57>", true),
			 new EvaluateOption("Document", "Index Values", "Field 58", "{Document Index Value[58]}", "", "<IndexValue58>", true),
			 new EvaluateOption("Document", "Index Values", "Field 59", "{Document Index Value[59]}", "", "<IndexValue59>", true),
			 new EvaluateOption("Document", "Index Values", "Field 60", "{Document Index Value[60]}", "", "<IndexValue60>", true),
			 new EvaluateOption("Document", "Index Values", "Field 61", "{Document Index Value[61]}", "", "<IndexValue61>", true),
			 new EvaluateOption("Document", "Index Values", "Field 62", "{Document Index Value[62]}", "", "<IndexValue62>", true),
			 new EvaluateOption("Document", "Index Values", "Field 63", "{Document Index Value[63]}", "", "<IndexValue63>", true),
			 new EvaluateOption("Document", "Index Values", "Field 64", "{Document Index Value[64]}", "", "<IndexValue64>", true),
			 new EvaluateOption("Document", "Index Values", "Field 65", "{Document Index Value[65]}", "", "<IndexValue65>", true),
			 new EvaluateOption("Document", "Index Values", "Field 66", "{Document Index Value[66]}", "", "<IndexValue66>", true),
			 new EvaluateOption("Document", "Index Values", "Field 67", "{Document Index Value[67]}", "", "<IndexValue67>", true),
			 new EvaluateOption("Document", "Index Values", "Field 68", "{Document Index Value[68]}", "", "<IndexValue68>", true),
			 new EvaluateOption("Document", "Index Values", "Field 69", "{Document Index Value[69]}", "", "<IndexValue69>", true),
			 new EvaluateOption("Document", "Index Values", "Field 70", "{Document Index Value[70]}", "", "<IndexValue70>", true),
			 new EvaluateOption("Document", "Index Values", "Field 71", "{Document Index Value[71]}", "", "<IndexValue71>", true),
			 new EvaluateOption("Document", "Index Values", "Field 72", "{Document Index Value[72]}", "", "<IndexValue72>", true),
			 new EvaluateOption("Document", "Index Values", "Field 73", "{Document Index Value[73]}", "", "<IndexValue73>", true),
			 new EvaluateOption("Document", "Index Values", "Field 74", "{Document Index Value[74]}", "", "<IndexValue74>", true),
			 new EvaluateOption("Document", "Index Values", "Field 75", "{Document Index Value[75]}", "", "<IndexValue75>", true),
			 new EvaluateOption("Document", "Index Values", "Field 76", "{Document Index Value[76]}", "", "<IndexValue76>", true),
			 new EvaluateOption("Document", "Index Values", "Field 77", "{Document Index Value[77]}", "", "<IndexValue77>", true),
			 new EvaluateOption("Document", "Index Values", "Field 78", "{Document Index Value[78]}", "", "<IndexValue78>", true),
			 new EvaluateOption("Document", "Index Values", "Field 79", "{Document Index Value[79]}", "", "<IndexValue79>", true),
			 new EvaluateOption("Document", "Index Values", "Field 80", "{Document Index Value[80]}", "", "<IndexValue80>", true),
			 new EvaluateOption("Document", "Index Values", "Field 81", "{Document Index Value[81]}", "", "<IndexValue81>", true),
			 new EvaluateOption("Document", "Index Values", "Field 82", "{Document Index Value[82]}", "", "<IndexValue82>", true),
			 new EvaluateOption("Document", "Index Values", "Field 83", "{Document Index Value[83]}", "", "<IndexValue83>", true),
			 new EvaluateOption("Document", "Index Values", "Field 84", "{Document Index Value[84]}", "", "<IndexValue84>", true),
			 new EvaluateOption("Document", "Index Values", "Field 85", "{Document Index Value[85]}", "", "<IndexValue85>", true),
			 new EvaluateOption("Document", "Index Values", "Field 86", "{Document Index Value[86]}", "", "<IndexValue86>", true),
			 new EvaluateOption("Document", "Index Values", "Field 87", "{Document Index Value[87]}", "", "<IndexValue87>", true),
			 new EvaluateOption("Document", "Index Values", "Field 88", "{Document Index Value[88]}", "", "<IndexValue88>", true),
			 new EvaluateOption("Document", "Index Values", "Field 89", "{Document Index Value[89]}", "", "<IndexValue89>", true),
			 new EvaluateOption("Document", "Index Values", "Field 90", "{Document Index Value[90]}", "", "<IndexValue90>", true),
			 new EvaluateOption("Document", "Index Values", "Field 91", "{Document Index Value[91]}", "", "<IndexValue91>", true),
			 new EvaluateOption("Document", "Index Values", "Field 92", "{Document Index Value[92]}", "", "<IndexValue92>", true),
			 new EvaluateOption("Document", "Index Values", "Field 93", "{Document Index Value[93]}", "", "<IndexValue93>", true),
			 new EvaluateOption("Document", "Index Values", "Field 94", "{Document Index Value[94]}", "", "<IndexValue94>", true),
			 new EvaluateOption("Document", "Index Values", "Field 95", "{Document Index Value[95]}", "", "<IndexValue95>", true),
			 new EvaluateOption("Document", "Index Values", "Field 96", "{Document Index Value[96]}", "", "<IndexValue96>", true),
			 new EvaluateOption("Document", "Index Values", "Field 97", "{Document Index Value[97]}", "", "<IndexValue97>", true),
			 new EvaluateOption("Document", "Index Values", "Field 98", "{Document Index Value[98]}", "", "<IndexValue98>", true),
			 new EvaluateOption("Document", "Index Values", "Field 99", "{Document Index Value[99]}", "", "<IndexValue99>", true),
			 new EvaluateOption("", "", "", "{IndexValue1}", "", "<IndexValue1>"),			 
       new EvaluateOption("", "", "", "{IndexValue2}", "", "<IndexValue2>"),			 
       new EvaluateOption("", "", "", "{IndexValue3}", "", "<IndexValue3>"),		
       new EvaluateOption("", "", "", "{IndexValue4}", "", "<IndexValue4>"),			 
       new EvaluateOption("", "", "", "{IndexValue5}", "", "<IndexValue5>"),			 
       new EvaluateOption("", "", "", "{IndexValue6}", "", "<IndexValue6>"),			 
       new EvaluateOption("", "", "", "{IndexValue7}", "", "<IndexValue7>"),
			 new EvaluateOption("", "", "", "{IndexValue8}", "", "<IndexValue8>"),			 
       new EvaluateOption("", "", "", "{IndexValue9}", "", "<IndexValue9>"),			 
       new EvaluateOption("", "", "", "{IndexValue10}", "", "<IndexValue10>"),			 
       new EvaluateOption("", "", "", "{IndexValue11}", "", "<IndexValue11>"),			 
       new EvaluateOption("", "", "", "{IndexValue12}", "", "<IndexValue12>"),			 
       new EvaluateOption("", "", "", "{IndexValue13}", "", "<IndexValue13>"),			 
       new EvaluateOption("", "", "", "{IndexValue14}", "", "<IndexValue14>"),			 
       new EvaluateOption("", "", "", "{IndexValue15}", "", "<IndexValue15>"),		
       new EvaluateOption("", "", "", "{IndexValue16}", "", "<IndexValue16>"),			 
       new EvaluateOption("", "", "", "{IndexValue17}", "", "<IndexValue17>"),			 
       new EvaluateOption("", "", "", "{IndexValue18}", "", "<IndexValue18>"),			 
       new EvaluateOption("", "", "", "{IndexValue19}", "", "<IndexValue19>"),
			 new EvaluateOption("", "", "", "{IndexValue20}", "", "<IndexValue20>"),			 
       new EvaluateOption("", "", "", "{IndexValue21}", "", "<IndexValue21>"),			 
       new EvaluateOption("", "", "", "{IndexValue22}", "", "<IndexValue22>"),			 
       new EvaluateOption("", "", "", "{IndexValue23}", "", "<IndexValue23>"),			 
       new EvaluateOption("", "", "", "{IndexValue24}", "", "<IndexValue24>"),			 
       new EvaluateOption("", "", "", "{IndexValue25}", "", "<IndexValue25>"),			 
       new EvaluateOption("", "", "", "{IndexValue26}", "", "<IndexValue26>"),			 
       new EvaluateOption("", "", "", "{IndexValue27}", "", "<IndexValue27>"),		
       new EvaluateOption("", "", "", "{IndexValue28}", "", "<IndexValue28>"),			 
       new EvaluateOption("", "", "", "{IndexValue29}", "", "<IndexValue29>"),			 
       new EvaluateOption("", "", "", "{IndexValue30}", "", "<IndexValue30>"),			 
       new EvaluateOption("", "", "", "{IndexValue31}", "", "<IndexValue31>"),
			 new EvaluateOption("", "", "", "{IndexValue32}", "", "<IndexValue32>"),			 
       new EvaluateOption("", "", "", "{IndexValue33}", "", "<IndexValue33>"),			 
       new EvaluateOption("", "", "", "{IndexValue34}", "", "<IndexValue34>"),			 
       new EvaluateOption("", "", "", "{IndexValue35}", "", "<IndexValue35>"),			 
       new EvaluateOption("", "", "", "{IndexValue36}", "", "<IndexValue36>"),			 
       new EvaluateOption("", "", "", "{IndexValue37}", "", "<IndexValue37>"),			 
       new EvaluateOption("", "", "", "{IndexValue38}", "", "<IndexValue38>"),			 
       new EvaluateOption("", "", "", "{IndexValue39}", "", "<IndexValue39>"),		
       new EvaluateOption("", "", "", "{IndexValue40}", "", "<IndexValue40>"),			 
       new EvaluateOption("", "", "", "{IndexValue41}", "", "<IndexValue41>"),			 
       new EvaluateOption("", "", "", "{IndexValue42}", "", "<IndexValue42>"),			 
       new EvaluateOption("", "", "", "{IndexValue43}", "", "<IndexValue43>"),
			 new EvaluateOption("", "", "", "{IndexValue44}", "", "<IndexValue44>"),			 
       new EvaluateOption("", "", "", "{IndexValue45}", "", "<IndexValue45>"),			 
       new EvaluateOption("", "", "", "{IndexValue46}", "", "<IndexValue46>"),			 
       new EvaluateOption("", "", "", "{IndexValue47}", "", "<IndexValue47>"),			 
       new EvaluateOption("", "", "", "{IndexValue48}", "", "<IndexValue48>"),			 
       new EvaluateOption("", "", "", "{IndexValue49}", "", "<IndexValue49>"),			 
       new EvaluateOption("", "", "", "{IndexValue50}", "", "<IndexValue50>"),			 
       new EvaluateOption("", "", "", "{IndexValue51}", "", "<IndexValue51>"),		
       new EvaluateOption("", "", "", "{IndexValue52}", "", "<IndexValue52>"),			 
       new EvaluateOption("", "", "", "{IndexValue53}", "", "<IndexValue53>"),			 
       new EvaluateOption("", "", "", "{IndexValue54}", "", "<IndexValue54>"),			 
       new EvaluateOption("", "", "", "{IndexValue55}", "", "<IndexValue55>"),
			 new EvaluateOption("", "", "", "{IndexValue56}", "", "<IndexValue56>"),			 
       new EvaluateOption("", "", "", "{IndexValue57}", "", "<IndexValue57>"),			 
       new EvaluateOption("", "", "", "{IndexValue58}", "", "<IndexValue58>"),			 
       new EvaluateOption("", "", "", "{IndexValue59}", "", "<IndexValue59>"),			 
       new EvaluateOption("", "", "", "{IndexValue60}", "", "<IndexValue60>"),			 
       new EvaluateOption("", "", "", "{IndexValue61}", "", "<IndexValue61>"),			 
       new EvaluateOption("", "", "", "{IndexValue62}", "", "<IndexValue62>"),			 
       new EvaluateOption("", "", "", "{IndexValue63}", "", "<IndexValue63>"),		
       new EvaluateOption("", "", "", "{IndexValue64}", "", "<IndexValue64>"),			 
       new EvaluateOption("", "", "", "{IndexValue65}", "", "<IndexValue65>"),			 
       new EvaluateOption("", "", "", "{IndexValue66}", "", "<IndexValue66>"),			 
       new EvaluateOption("", "", "", "{IndexValue67}", "", "<IndexValue67>"),
			 new EvaluateOption("", "", "", "{IndexValue68}", "", "<IndexValue68>"),			 
       new EvaluateOption("", "", "", "{IndexValue69}", "", "<IndexValue69>"),			 
       new EvaluateOption("", "", "", "{IndexValue70}", "", "<IndexValue70>"),			 
       new EvaluateOption("", "", "", "{IndexValue71}", "", "<IndexValue71>"),			 
       new EvaluateOption("", "", "", "{IndexValue72}", "", "<IndexValue72>"),			 
       new EvaluateOption("", "", "", "{IndexValue73}", "", "<IndexValue73>"),			 
       new EvaluateOption("", "", "", "{IndexValue74}", "", "<IndexValue74>"),			 
       new EvaluateOption("", "", "", "{IndexValue75}", "", "<IndexValue75>"),		
       new EvaluateOption("", "", "", "{IndexValue76}", "", "<IndexValue76>"),			 
       new EvaluateOption("", "", "", "{IndexValue77}", "", "<IndexValue77>"),			 
       new EvaluateOption("", "", "", "{IndexValue78}", "", "<IndexValue78>"),			 
       new EvaluateOption("", "", "", "{IndexValue79}", "", "<IndexValue79>"),
			 new EvaluateOption("", "", "", "{IndexValue80}", "", "<IndexValue80>"),			 
       new EvaluateOption("", "", "", "{IndexValue81}", "", "<IndexValue81>"),			 
       new EvaluateOption("", "", "", "{IndexValue82}", "", "<IndexValue82>"),			 
       new EvaluateOption("", "", "", "{IndexValue83}", "", "<IndexValue83>"),			 
       new EvaluateOption("", "", "", "{IndexValue84}", "", "<IndexValue84>"),			 
       new EvaluateOption("", "", "", "{IndexValue85}", "", "<IndexValue85>"),			 
       new EvaluateOption("", "", "", "{IndexValue86}", "", "<IndexValue86>"),			 
       new EvaluateOption("", "", "", "{IndexValue87}", "", "<IndexValue87>"),		
       new EvaluateOption("", "", "", "{IndexValue88}", "", "<IndexValue88>"),			 
       new EvaluateOption("", "", "", "{IndexValue89}", "", "<IndexValue89>"),			 
       new EvaluateOption("", "", "", "{IndexValue90}", "", "<IndexValue90>"),			 
       new EvaluateOption("", "", "", "{IndexValue91}", "", "<IndexValue91>"),
			 new EvaluateOption("", "", "", "{IndexValue92}", "", "<IndexValue92>"),			 
       new EvaluateOption("", "", "", "{IndexValue93}", "", "<IndexValue93>"),			 
       new EvaluateOption("", "", "", "{IndexValue94}", "", "<IndexValue94>"),			 
       new EvaluateOption("", "", "", "{IndexValue95}", "", "<IndexValue95>"),			 
       new EvaluateOption("", "", "", "{IndexValue96}", "", "<IndexValue96>"),			 
       new EvaluateOption("", "", "", "{IndexValue97}", "", "<IndexValue97>"),			 
       new EvaluateOption("", "", "", "{IndexValue98}", "", "<IndexValue98>"),			 
       new EvaluateOption("", "", "", "{IndexValue99}", "", "<IndexValue99>"),			 
       new EvaluateOption("", "", "", "", "", ""),			 
       new EvaluateOption("", "", "Original File Name", "{Original File Name}", "The name of the original image file, before import by FolderScan.\r\nFolderScan allows for the import of image files from a folder.", "<OriginalFileName>", true),			 
       new EvaluateOption("Sequence Number", "", "1,2,3...", "{Sequence Number[1]}", "", "<SequenceCounter[1]>", true),			 
       new EvaluateOption("Sequence Number", "With Leading Spaces", "2 digits", "{Sequence Number[2]}", "", "<SequenceCounter[2]>", true),			 
       new EvaluateOption("Sequence Number", "With Leading Spaces", "3 digits", "{Sequence Number[3]}", "", "<SequenceCounter[3]>", true),							 
       new EvaluateOption("Sequence Number", "With Leading Spaces", "4 digits", "{Sequence Number[4]}", "", "<SequenceCounter[4]>", true),			 
       new EvaluateOption("Sequence Number", "With Leading Spaces", "5 digits", "{Sequence Number[5]}", "", "<SequenceCounter[5]>", true),			 
       new EvaluateOption("Sequence Number", "With Leading Spaces", "6 digits", "{Sequence Number[6]}", "", "<SequenceCounter[6]>", true),			 
       new EvaluateOption("Sequence Number", "With Leading Spaces", "7 digits", "{Sequence Number[7]}", "", "<SequenceCounter[7]>", true),			 
       new EvaluateOption("Sequence Number", "With Leading Spaces", "8 digits", "{Sequence Number[8]}", "", "<SequenceCounter[8]>", true),			 
       new EvaluateOption("Sequence Number", "With Leading Zeros", "2 digits", "{Sequence Number[02]}", "", "<SequenceCounter[02]>", true),			 
       new EvaluateOption("Sequence Number", "With Leading Zeros", "3 digits", "{Sequence Number[03]}", "", "<SequenceCounter[03]>", true),						 
       new EvaluateOption("Sequence Number", "With Leading Zeros", "4 digits", "{Sequence Number[04]}", "", "<SequenceCounter[04]>", true),			 
       new EvaluateOption("Sequence Number", "With Leading Zeros", "5 digits", "{Sequence Number[05]}", "", "<SequenceCounter[05]>", true),			 
       new EvaluateOption("Sequence Number", "With Leading Zeros", "6 digits", "{Sequence Number[06]}", "", "<SequenceCounter[06]>", true),			 
       new EvaluateOption("Sequence Number", "With Leading Zeros", "7 digits", "{Sequence Number[07]}", "", "<SequenceCounter[07]>", true),			 
       new EvaluateOption("Sequence Number", "With Leading Zeros", "8 digits", "{Sequence Number[08]}", "", "<SequenceCounter[08]>", true),			 
       new EvaluateOption("Sequence Number", "", ", (2), (3)...", "{Sequence Number}", "Empty when the file name does not exist.\r\nIt is incremented when the file name already exists.", "<SequenceCounter>", true),			 
       new EvaluateOption("", "", "File Type Extension", "{File Type Extension}", "", "<FileTypeExtension>", true),			 
       new EvaluateOption("", "", "", "{File Type Extension}", "", "<FileTypeExtensionWithTmp>")			 
			};

    /// <summary>
    /// Returns the static option table itself, not a copy, so every caller gets the same array
    /// object and a change to an element through one caller would be seen by all later callers.
    /// </summary>
    internal override EvaluateOption[] Options()
    {
      return m_EvaluateOptions;
    }

    /// <summary>
    /// Reports EvaluateText.Syntax.UnixPath as the syntax mode for this evaluator; the value is
    /// fixed and does not depend on any stored field.
    /// </summary>
    internal override EvaluateText.Syntax SyntaxCheck()
    {
      return EvaluateText.Syntax.UnixPath;
    }

    /// <summary>
    /// Entry point for a full evaluation. The method first stores every per-document value in
    /// instance fields and only then evaluates the template, because OptionValue reads those fields
    /// rather than taking the values as arguments. The order of the parameters matches the order of
    /// the stored fields, so adding a new value means adding a field, a parameter, an assignment
    /// here and a switch case in OptionValue.
    /// </summary>
    internal string Evaluate(String text, String batchName, DateTime batchExportTime, int batchPageNumber, int documentNumber, int documentPageCount, DateTime documentExportTime, List<String> indexFieldValues, String originalFileName, int sequenceNumber, String fileTypeExtension)
    {
      // All ten assignments must finish before Evaluate(text) runs. Otherwise, tags resolved
      // during that call would read values left over from the previous document or the
      // construction-time defaults.
      m_BatchName = batchName;
      m_BatchExportTime = batchExportTime;
      m_BatchPageNumber = batchPageNumber;
      m_DocumentNumber = documentNumber;
      m_DocumentPageCount = documentPageCount;
      m_DocumentExportTime = documentExportTime;
      // The list is stored by reference. An index tag whose number is larger than the list's count
      // still reaches GetValue with that out-of-range position, and GetValue alone decides the
      // result in that case.
      m_IndexFieldValues = indexFieldValues;
      m_OriginalFileName = originalFileName;
      m_SequenceNumber = sequenceNumber;
      m_FileTypeExtension = fileTypeExtension;
      // Delegates to the single-argument Evaluate that this class inherits; its result is returned
      // unchanged.
      return Evaluate(text);
    }

    /// <summary>
    /// Maps one angle-bracket tag to its text, using the values stored by the last Evaluate call.
    /// The switch compares whole strings exactly and is case-sensitive, so &lt;batchname&gt; or a
    /// tag with extra spaces matches no case and reaches the final null. allowAllFields is used
    /// only by the index tags, which pass it straight to GetValue; every other tag ignores it.
    /// </summary>
    internal override String OptionValue(String tag, bool allowAllFields)
    {
      // Every case returns directly, so at most one branch runs and there is no fall-through
      // between tags.
      switch (tag)
      {
        // User name and station ID come from Utilities at the moment of the call, not from any
        // field stored by Evaluate, so they can differ between two lookups if Utilities reports
        // different values.
        case "<UserName>":
          return Utilities.UserName;
        case "<StationID>":
          return Utilities.ComputerName;
        case "<BatchName>":
          return m_BatchName;
        // ToShortDateString and ToLongTimeString use the current culture's patterns. The System
        // Format date and time tags can therefore contain separators such as '/' or ':' and vary
        // between machines, unlike the fixed custom patterns below.
        case "<BatchDate>":
          return m_BatchExportTime.ToShortDateString();
        // Custom patterns give fixed-width numeric parts: dd, MM and yyyy are always two, two and
        // four digits. For example, the 5th of March is rendered as 05032025 in a year ending 2025
        // under this pattern.
        case "<BatchDDMMYYYY>":
          return m_BatchExportTime.ToString("ddMMyyyy");
        case "<BatchMMDDYYYY>":
          return m_BatchExportTime.ToString("MMddyyyy");
        case "<BatchYYYYMMDD>":
          return m_BatchExportTime.ToString("yyyyMMdd");     
        // Julian day: DayOfYear runs from 1 to 365, or 366 in leap years, and D3 pads it to three
        // digits. For example, day 36 gives 036 and day 300 gives 300.
        case "<BatchJJJ>":
          return String.Format("{0:D3}", m_BatchExportTime.DayOfYear);
        // Argument 1 (the two-digit year) is printed before argument 0 (the day of year). For
        // example, if Year % 100 is 7 and DayOfYear is 45, D2 gives 07 and D3 gives 045, so the
        // result is 07045.
        case "<BatchYYJJJ>":
          return String.Format("{1:D2}{0:D3}", m_BatchExportTime.DayOfYear, m_BatchExportTime.Year % 100);
        case "<BatchDD>":
          return m_BatchExportTime.ToString("dd");
        // ddd and MMM produce the current culture's abbreviated day and month names, so the text
        // depends on the machine's culture settings.
        case "<BatchDDD>":
          return m_BatchExportTime.ToString("ddd");
        case "<BatchMM>":
          return m_BatchExportTime.ToString("MM");
        case "<BatchMMM>":
          return m_BatchExportTime.ToString("MMM");          
        case "<BatchYY>":
          return m_BatchExportTime.ToString("yy");
        case "<BatchYYYY>":
          return m_BatchExportTime.ToString("yyyy");
        // Time tags: HH is the 24-hour clock (00-23), hh is the 12-hour clock (01-12), and tt is
        // the culture's AM/PM designator. tt can be empty in cultures that define none, which
        // shortens the hhmmsstt form.
        case "<BatchTime>":
          return m_BatchExportTime.ToLongTimeString();
        case "<BatchHHmmss>":
          return m_BatchExportTime.ToString("HHmmss");
        // For example, 14:05:09 gives 020509PM here and 140509 under the HHmmss pattern above,
        // when the culture uses PM.
        case "<Batchhhmmsstt>":
          return m_BatchExportTime.ToString("hhmmsstt");
        case "<BatchHH>":
          return m_BatchExportTime.ToString("HH");
        case "<Batchhh>":
          return m_BatchExportTime.ToString("hh");
        case "<Batchmm>":
          return m_BatchExportTime.ToString("mm");
        case "<Batchss>":
          return m_BatchExportTime.ToString("ss");
        case "<Batchtt>":
          return m_BatchExportTime.ToString("tt");
        // The plain page number and the [1] form both use a bare {0}, so they always produce
        // identical text. This is why the option table can pair the same placeholder with either
        // tag.
        case "<BatchImageNumber>":
          return String.Format("{0}", m_BatchPageNumber);
        case "<BatchImageNumberWithZero[1]>":
          return String.Format("{0}", m_BatchPageNumber);
        // Dn sets a minimum width, not a maximum: page 7 with D2 gives 07, but page 123 with D2
        // stays 123 and is never cut. A negative value keeps its sign before the padding, so -5
        // with D3 gives -005.
        case "<BatchImageNumberWithZero[2]>":
          return String.Format("{0:D2}", m_BatchPageNumber);
        case "<BatchImageNumberWithZero[3]>":
          return String.Format("{0:D3}", m_BatchPageNumber);
        case "<BatchImageNumberWithZero[4]>":
          return String.Format("{0:D4}", m_BatchPageNumber);
        case "<BatchImageNumberWithZero[5]>":
          return String.Format("{0:D5}", m_BatchPageNumber);
        case "<BatchImageNumberWithZero[6]>":
          return String.Format("{0:D6}", m_BatchPageNumber);
        case "<BatchImageNumberWithZero[7]>":
          return String.Format("{0:D7}", m_BatchPageNumber);
        case "<BatchImageNumberWithZero[8]>":
          return String.Format("{0:D8}", m_BatchPageNumber);
        // Document number tags follow the same rules as the batch page tags: the plain form and
        // [1] are identical, and [2] to [8] pad with zeros to at least that many digits. For
        // example, 42 with D4 gives 0042.
        case "<DocNumber>":
          return String.Format("{0}", m_DocumentNumber);
        case "<DocNumberWithZero[1]>":
          return String.Format("{0}", m_DocumentNumber);
        case "<DocNumberWithZero[2]>":
          return String.Format("{0:D2}", m_DocumentNumber);
        case "<DocNumberWithZero[3]>":
          return String.Format("{0:D3}", m_DocumentNumber);
        case "<DocNumberWithZero[4]>":
          return String.Format("{0:D4}", m_DocumentNumber);
        case "<DocNumberWithZero[5]>":
          return String.Format("{0:D5}", m_DocumentNumber);
        case "<DocNumberWithZero[6]>":
          return String.Format("{0:D6}", m_DocumentNumber);
        case "<DocNumberWithZero[7]>":
          return String.Format("{0:D7}", m_DocumentNumber);
        case "<DocNumberWithZero[8]>":
          return String.Format("{0:D8}", m_DocumentNumber);
        // Page count tags use the same unpadded and zero-padded scheme. For example, a three-page
        // document gives 3, or 003 under the [3] form.
        case "<DocImageCount>":
          return String.Format("{0}", m_DocumentPageCount);
        case "<DocImageCountWithZero[1]>":
          return String.Format("{0}", m_DocumentPageCount);
        case "<DocImageCountWithZero[2]>":
          return String.Format("{0:D2}", m_DocumentPageCount);
        case "<DocImageCountWithZero[3]>":
          return String.Format("{0:D3}", m_DocumentPageCount);
        case "<DocImageCountWithZero[4]>":
          return String.Format("{0:D4}", m_DocumentPageCount);
        case "<DocImageCountWithZero[5]>":
          return String.Format("{0:D5}", m_DocumentPageCount);
        case "<DocImageCountWithZero[6]>":
          return String.Format("{0:D6}", m_DocumentPageCount);
        case "<DocImageCountWithZero[7]>":
          return String.Format("{0:D7}", m_DocumentPageCount);
        case "<DocImageCountWithZero[8]>":
          return String.Format("{0:D8}", m_DocumentPageCount);
        // Document date and time tags mirror the batch ones one-for-one but read
        // m_DocumentExportTime, so the batch and document stamps can differ when the two moments
        // passed to Evaluate differ.
        case "<DocDate>":
          return m_DocumentExportTime.ToShortDateString();
        case "<DocDDMMYYYY>":
          return m_DocumentExportTime.ToString("ddMMyyyy");
        case "<DocMMDDYYYY>":
          return m_DocumentExportTime.ToString("MMddyyyy");
        case "<DocYYYYMMDD>":
          return m_DocumentExportTime.ToString("yyyyMMdd");
        case "<DocJJJ>":
          return String.Format("{0:D3}", m_DocumentExportTime.DayOfYear);
        // Same ordering as the batch YYJJJ case: the two-digit year comes first, then the
        // three-digit day of year. For example, Year % 100 of 12 and DayOfYear of 200 give 12200.
        case "<DocYYJJJ>":
          return String.Format("{1:D2}{0:D3}", m_DocumentExportTime.DayOfYear, m_DocumentExportTime.Year % 100);
        case "<DocDD>":
          return m_DocumentExportTime.ToString("dd");
        case "<DocDDD>":
          return m_DocumentExportTime.ToString("ddd");
        case "<DocMM>":
          return m_DocumentExportTime.ToString("MM");
        case "<DocMMM>":
          return m_DocumentExportTime.ToString("MMM");
        case "<DocYY>":
          return m_DocumentExportTime.ToString("yy");
        case "<DocYYYY>":
          return m_DocumentExportTime.ToString("yyyy");
        case "<DocTime>":
          return m_DocumentExportTime.ToLongTimeString();
        case "<DocHHmmss>":
          return m_DocumentExportTime.ToString("HHmmss");
        case "<Dochhmmsstt>":
          return m_DocumentExportTime.ToString("hhmmsstt");
        case "<DocHH>":
          return m_DocumentExportTime.ToString("HH");
        case "<Dochh>":
          return m_DocumentExportTime.ToString("hh");
        case "<Docmm>":
          return m_DocumentExportTime.ToString("mm");
        case "<Docss>":
          return m_DocumentExportTime.ToString("ss");
        case "<Doctt>":
          return m_DocumentExportTime.ToString("tt");
        // Index tags are one-based while list positions are zero-based, so <IndexValueN> always
        // reads position N-1. For example, <IndexValue1> reads position 0 and <IndexValue99> reads
        // position 98.
        case "<IndexValue1>":
          // GetValue receives the stored list, the zero-based position and allowAllFields, and its
          // return value is passed back unchanged; this method adds no formatting of its own to
          // index values.
          return GetValue(m_IndexFieldValues, 0, allowAllFields);
        case "<IndexValue2>":
          return GetValue(m_IndexFieldValues, 1, allowAllFields);
        case "<IndexValue3>":
          return GetValue(m_IndexFieldValues, 2, allowAllFields);
        case "<IndexValue4>":
          return GetValue(m_IndexFieldValues, 3, allowAllFields);
        case "<IndexValue5>":
          return GetValue(m_IndexFieldValues, 4, allowAllFields);
        case "<IndexValue6>":
          return GetValue(m_IndexFieldValues, 5, allowAllFields);
        case "<IndexValue7>":
          return GetValue(m_IndexFieldValues, 6, allowAllFields);
        case "<IndexValue8>":
          return GetValue(m_IndexFieldValues, 7, allowAllFields);
        case "<IndexValue9>":
          return GetValue(m_IndexFieldValues, 8, allowAllFields);
        case "<IndexValue10>":
          return GetValue(m_IndexFieldValues, 9, allowAllFields);
        case "<IndexValue11>":
          return GetValue(m_IndexFieldValues, 10, allowAllFields);
        case "<IndexValue12>":
          return GetValue(m_IndexFieldValues, 11, allowAllFields);
        case "<IndexValue13>":
          return GetValue(m_IndexFieldValues, 12, allowAllFields);
        case "<IndexValue14>":
          return GetValue(m_IndexFieldValues, 13, allowAllFields);
        case "<IndexValue15>":
          return GetValue(m_IndexFieldValues, 14, allowAllFields);
        case "<IndexValue16>":
          return GetValue(m_IndexFieldValues, 15, allowAllFields);
        case "<IndexValue17>":
          return GetValue(m_IndexFieldValues, 16, allowAllFields);
        case "<IndexValue18>":
          return GetValue(m_IndexFieldValues, 17, allowAllFields);
        case "<IndexValue19>":
          return GetValue(m_IndexFieldValues, 18, allowAllFields);
        case "<IndexValue20>":
          return GetValue(m_IndexFieldValues, 19, allowAllFields);
        case "<IndexValue21>":
          return GetValue(m_IndexFieldValues, 20, allowAllFields);
        case "<IndexValue22>":
          return GetValue(m_IndexFieldValues, 21, allowAllFields);
        case "<IndexValue23>":
          return GetValue(m_IndexFieldValues, 22, allowAllFields);
        case "<IndexValue24>":
          return GetValue(m_IndexFieldValues, 23, allowAllFields);
        case "<IndexValue25>":
          return GetValue(m_IndexFieldValues, 24, allowAllFields);
        case "<IndexValue26>":
          return GetValue(m_IndexFieldValues, 25, allowAllFields);
        case "<IndexValue27>":
          return GetValue(m_IndexFieldValues, 26, allowAllFields);
        case "<IndexValue28>":
          return GetValue(m_IndexFieldValues, 27, allowAllFields);
        case "<IndexValue29>":
          return GetValue(m_IndexFieldValues, 28, allowAllFields);
        case "<IndexValue30>":
          return GetValue(m_IndexFieldValues, 29, allowAllFields);
        case "<IndexValue31>":
          return GetValue(m_IndexFieldValues, 30, allowAllFields);
        case "<IndexValue32>":
          return GetValue(m_IndexFieldValues, 31, allowAllFields);
        case "<IndexValue33>":
          return GetValue(m_IndexFieldValues, 32, allowAllFields);
        case "<IndexValue34>":
          return GetValue(m_IndexFieldValues, 33, allowAllFields);
        case "<IndexValue35>":
          return GetValue(m_IndexFieldValues, 34, allowAllFields);
        case "<IndexValue36>":
          return GetValue(m_IndexFieldValues, 35, allowAllFields);
        case "<IndexValue37>":
          return GetValue(m_IndexFieldValues, 36, allowAllFields);
        case "<IndexValue38>":
          return GetValue(m_IndexFieldValues, 37, allowAllFields);
        case "<IndexValue39>":
          return GetValue(m_IndexFieldValues, 38, allowAllFields);
        case "<IndexValue40>":
          return GetValue(m_IndexFieldValues, 39, allowAllFields);
        case "<IndexValue41>":
          return GetValue(m_IndexFieldValues, 40, allowAllFields);
        case "<IndexValue42>":
          return GetValue(m_IndexFieldValues, 41, allowAllFields);
        case "<IndexValue43>":
          return GetValue(m_IndexFieldValues, 42, allowAllFields);
        case "<IndexValue44>":
          return GetValue(m_IndexFieldValues, 43, allowAllFields);
        case "<IndexValue45>":
          return GetValue(m_IndexFieldValues, 44, allowAllFields);
        case "<IndexValue46>":
          return GetValue(m_IndexFieldValues, 45, allowAllFields);
        case "<IndexValue47>":
          return GetValue(m_IndexFieldValues, 46, allowAllFields);
        case "<IndexValue48>":
          return GetValue(m_IndexFieldValues, 47, allowAllFields);
        case "<IndexValue49>":
          return GetValue(m_IndexFieldValues, 48, allowAllFields);
        case "<IndexValue50>":
          return GetValue(m_IndexFieldValues, 49, allowAllFields);
        case "<IndexValue51>":
          return GetValue(m_IndexFieldValues, 50, allowAllFields);
        case "<IndexValue52>":
          return GetValue(m_IndexFieldValues, 51, allowAllFields);
        case "<IndexValue53>":
          return GetValue(m_IndexFieldValues, 52, allowAllFields);
        case "<IndexValue54>":
          return GetValue(m_IndexFieldValues, 53, allowAllFields);
        case "<IndexValue55>":
          return GetValue(m_IndexFieldValues, 54, allowAllFields);
        case "<IndexValue56>":
          return GetValue(m_IndexFieldValues, 55, allowAllFields);
        case "<IndexValue57>":
          return GetValue(m_IndexFieldValues, 56, allowAllFields);
        case "<IndexValue58>":
          return GetValue(m_IndexFieldValues, 57, allowAllFields);
        case "<IndexValue59>":
          return GetValue(m_IndexFieldValues, 58, allowAllFields);
        case "<IndexValue60>":
          return GetValue(m_IndexFieldValues, 59, allowAllFields);
        case "<IndexValue61>":
          return GetValue(m_IndexFieldValues, 60, allowAllFields);
        case "<IndexValue62>":
          return GetValue(m_IndexFieldValues, 61, allowAllFields);
        case "<IndexValue63>":
          return GetValue(m_IndexFieldValues, 62, allowAllFields);
        case "<IndexValue64>":
          return GetValue(m_IndexFieldValues, 63, allowAllFields);
        case "<IndexValue65>":
          return GetValue(m_IndexFieldValues, 64, allowAllFields);
        case "<IndexValue66>":
          return GetValue(m_IndexFieldValues, 65, allowAllFields);
        case "<IndexValue67>":
          return GetValue(m_IndexFieldValues, 66, allowAllFields);
        case "<IndexValue68>":
          return GetValue(m_IndexFieldValues, 67, allowAllFields);
        case "<IndexValue69>":
          return GetValue(m_IndexFieldValues, 68, allowAllFields);
        case "<IndexValue70>":
          return GetValue(m_IndexFieldValues, 69, allowAllFields);
        case "<IndexValue71>":
          return GetValue(m_IndexFieldValues, 70, allowAllFields);
        case "<IndexValue72>":
          return GetValue(m_IndexFieldValues, 71, allowAllFields);
        case "<IndexValue73>":
          return GetValue(m_IndexFieldValues, 72, allowAllFields);
        case "<IndexValue74>":
          return GetValue(m_IndexFieldValues, 73, allowAllFields);
        case "<IndexValue75>":
          return GetValue(m_IndexFieldValues, 74, allowAllFields);
        case "<IndexValue76>":
          return GetValue(m_IndexFieldValues, 75, allowAllFields);
        case "<IndexValue77>":
          return GetValue(m_IndexFieldValues, 76, allowAllFields);
        case "<IndexValue78>":
          return GetValue(m_IndexFieldValues, 77, allowAllFields);
        case "<IndexValue79>":
          return GetValue(m_IndexFieldValues, 78, allowAllFields);
        case "<IndexValue80>":
          return GetValue(m_IndexFieldValues, 79, allowAllFields);
        case "<IndexValue81>":
          return GetValue(m_IndexFieldValues, 80, allowAllFields);
        case "<IndexValue82>":
          return GetValue(m_IndexFieldValues, 81, allowAllFields);
        case "<IndexValue83>":
          return GetValue(m_IndexFieldValues, 82, allowAllFields);
        case "<IndexValue84>":
          return GetValue(m_IndexFieldValues, 83, allowAllFields);
        case "<IndexValue85>":
          return GetValue(m_IndexFieldValues, 84, allowAllFields);
        case "<IndexValue86>":
          return GetValue(m_IndexFieldValues, 85, allowAllFields);
        case "<IndexValue87>":
          return GetValue(m_IndexFieldValues, 86, allowAllFields);
        case "<IndexValue88>":
          return GetValue(m_IndexFieldValues, 87, allowAllFields);
        case "<IndexValue89>":
          return GetValue(m_IndexFieldValues, 88, allowAllFields);
        case "<IndexValue90>":
          return GetValue(m_IndexFieldValues, 89, allowAllFields);
        case "<IndexValue91>":
          return GetValue(m_IndexFieldValues, 90, allowAllFields);
        case "<IndexValue92>":
          return GetValue(m_IndexFieldValues, 91, allowAllFields);
        case "<IndexValue93>":
          return GetValue(m_IndexFieldValues, 92, allowAllFields);
        case "<IndexValue94>":
          return GetValue(m_IndexFieldValues, 93, allowAllFields);
        case "<IndexValue95>":
          return GetValue(m_IndexFieldValues, 94, allowAllFields);
        case "<IndexValue96>":
          return GetValue(m_IndexFieldValues, 95, allowAllFields);
        case "<IndexValue97>":
          return GetValue(m_IndexFieldValues, 96, allowAllFields);
        case "<IndexValue98>":
          return GetValue(m_IndexFieldValues, 97, allowAllFields);
        // Last index case; 99 is the highest field number this switch resolves. <IndexValue100> or
        // higher matches no case and returns null.
        case "<IndexValue99>":
          return GetValue(m_IndexFieldValues, 98, allowAllFields);
        // The original file name is returned exactly as stored, with no trimming or change to its
        // extension.
        case "<OriginalFileName>":
          return m_OriginalFileName;
        // The [1] sequence form is the bare number with no padding. For example, 3 gives 3 and 12
        // gives 12.
        case "<SequenceCounter[1]>":
          return String.Format("{0}", m_SequenceNumber);
        // The single-digit bracket forms [2] to [8] pad on the left with spaces, not zeros:
        // PadLeft(4) turns 7 into three spaces followed by 7. A number already at or over the
        // width, such as 12345 with PadLeft(4), is returned unchanged.
        case "<SequenceCounter[2]>":
          return String.Format("{0}", m_SequenceNumber).PadLeft(2);
        case "<SequenceCounter[3]>":
          return String.Format("{0}", m_SequenceNumber).PadLeft(3);
        case "<SequenceCounter[4]>":
          return String.Format("{0}", m_SequenceNumber).PadLeft(4);
        case "<SequenceCounter[5]>":
          return String.Format("{0}", m_SequenceNumber).PadLeft(5);
        case "<SequenceCounter[6]>":
          return String.Format("{0}", m_SequenceNumber).PadLeft(6);
        case "<SequenceCounter[7]>":
          return String.Format("{0}", m_SequenceNumber).PadLeft(7);
        case "<SequenceCounter[8]>":
          return String.Format("{0}", m_SequenceNumber).PadLeft(8);
        // The two-digit bracket forms [02] to [08] pad with zeros instead: 7 under [03] gives 007.
        // The leading zero inside the bracket is the only difference between these tags and the
        // space-padded ones above, so the two sets of tags must stay exact-string distinct.
        case "<SequenceCounter[02]>":
          return String.Format("{0:D2}", m_SequenceNumber);
        case "<SequenceCounter[03]>":
          return String.Format("{0:D3}", m_SequenceNumber);
        case "<SequenceCounter[04]>":
          return String.Format("{0:D4}", m_SequenceNumber);
        case "<SequenceCounter[05]>":
          return String.Format("{0:D5}", m_SequenceNumber);
        case "<SequenceCounter[06]>":
          return String.Format("{0:D6}", m_SequenceNumber);
        case "<SequenceCounter[07]>":
          return String.Format("{0:D7}", m_SequenceNumber);
        case "<SequenceCounter[08]>":
          return String.Format("{0:D8}", m_SequenceNumber);
        // The plain sequence tag produces either nothing or a parenthesised suffix with a leading
        // space, in the style of a duplicate-name suffix appended to a base name.
        case "<SequenceCounter>":
          // Only the value 1 gives an empty string; every other value gets the suffix. For
          // example, 2 gives " (2)", 10 gives " (10)", and 0 gives " (0)" rather than an empty
          // string.
          return 1 == m_SequenceNumber ? String.Empty : String.Format(" ({0})", m_SequenceNumber);
        // The two extension tags return the same stored text; any difference between them lies in
        // how other code uses the tag, not in this method.
        case "<FileTypeExtension>":
          return m_FileTypeExtension;
        case "<FileTypeExtensionWithTmp>":
          return m_FileTypeExtension;
      }
      // Reached only when no case matched. Null, rather than an empty string, keeps an
      // unrecognised tag distinguishable from a known tag whose stored value is empty, such as an
      // empty batch name.
      return null;
    }
  }
}
