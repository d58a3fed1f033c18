/*
 * Replaces tags in a piece of text with the values of one exported document: the batch name and
 * export time, user and station names, the image file's path, size and base64 content, the
 * document number and page count, the document export time, and up to 99 index field values. A
 * static table pairs each braced token with a tag string, and OptionValue switches on that tag
 * string. The Evaluate overload with the full argument list first stores one document's values in
 * instance fields and then passes the text to the base class's Evaluate. OptionValue reads only
 * those fields, so every result reflects the most recent Evaluate call.
 */
using System;
using System.Collections.Generic;
using System.IO;

using GALRANIA.Common;

namespace AllaRa
{
   /// <summary>
   /// Subclass of EvaluateTextCau that supplies the Document Content set of tags. It overrides
   /// Label, Options, SyntaxCheck and OptionValue, and adds an Evaluate overload that takes one
   /// document's data. The values a tag resolves to are kept in instance fields rather than passed
   /// with each tag, so an instance holds one document's values at a time. Each later Evaluate call
   /// on the same instance replaces every one of them.
   /// </summary>
   internal class EvaluateDocumentContent : EvaluateTextCau
   {
      #region Constructor

      /// <summary>
      /// Does nothing itself; the field initializers set the starting state. The batch name and
      /// both file names start empty, the document number and page count start at zero, and the
      /// index list starts empty. Both export times start at the clock value read when the instance
      /// is built. The constructor is public, so code other than Instance can create separate
      /// instances, and each of those has its own fields.
      /// </summary>
      public EvaluateDocumentContent()
      { }

      #endregion

      #region Evaluate Options

      /// <summary>
      /// Each row passes six strings, and most rows also pass a trailing true. The first string is
      /// "Batch", "Document" or empty, the second is an optional subgroup, the third is a label,
      /// and the fourth is a braced token. The fifth string is filled only in the "My text here"
      /// row. The sixth string is the tag that a case in OptionValue matches. Rows with empty first
      /// three strings and no trailing true add a second token for an existing tag; for example,
      /// "{DDMMYYYY}" shares the tag of "{Batch Export Date[DDMMYYYY]}". To add a new tag, add both
      /// a row here and a matching case in OptionValue.
      /// </summary>
      private static readonly EvaluateOptionCau[] m_EvaluateOptions =
         {
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{çàùNothing}", string.Empty, "<çàùNothing>"),
            new EvaluateOptionCau(string.Empty, string.Empty, "Clear",     string.Empty, string.Empty, string.Empty, true),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty),
            new EvaluateOptionCau(string.Empty, string.Empty, "My text here", "My text here", "This is an example. You can type in any text you want.", string.Empty, true),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty),

            new EvaluateOptionCau(string.Empty, string.Empty, "User Name",     "{User Name}",    string.Empty, "<çàùUserName>",    true),
            new EvaluateOptionCau(string.Empty, string.Empty, "Station ID",    "{Station ID}",   string.Empty, "<çàùStationID>",   true),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty,    string.Empty,     string.Empty, string.Empty),

            new EvaluateOptionCau("Batch", string.Empty, "Name", "{Batch Name}",           string.Empty, "<çàùBatchName>", true),
            new EvaluateOptionCau("Batch", "Export Date", "System Format", "{Batch Export Date[System Format]}", string.Empty, "<çàùBatchDate>", true),
            new EvaluateOptionCau("Batch", "Export Date", "DDMMYYYY - Date", "{Batch Export Date[DDMMYYYY]}",   string.Empty, "<çàùBatchDDMMYYYY>", true),
            new EvaluateOptionCau("Batch", "Export Date", "MMDDYYYY - Date", "{Batch Export Date[MMDDYYYY]}",   string.Empty, "<çàùBatchMMDDYYYY>", true),
            new EvaluateOptionCau("Batch", "Export Date", "YYYYMMDD - Date", "{Batch Export Date[YYYYMMDD]}",   string.Empty, "<çàùBatchYYYYMMDD>", true),
            new EvaluateOptionCau("Batch", "Export Date", "JJJ - Julian day of year (001 - 365/366)", "{Batch Export Date[JJJ]}",     string.Empty, "<çàùBatchJJJ>",    true),
            new EvaluateOptionCau("Batch", "Export Date", "YYJJJ - Julian date", "{Batch Export Date[YYJJJ]}",   string.Empty, "<çàùBatchYYJJJ>", true),
            new EvaluateOptionCau("Batch", "Export Date", "DD - Day of month (01 - 28/29/30/31)", "{Batch Export Date[DD]}",    string.Empty, "<çàùBatchDD>",     true),
            new EvaluateOptionCau("Batch", "Export Date", "DDD - Day of week (Mon - Sun)",         "{Batch Export Date[DDD]}",   string.Empty, "<çàùBatchDDD>",    true),
            new EvaluateOptionCau("Batch", "Export Date", "MM - Month (01 - 12)",         "{Batch Export Date[MM]}",    string.Empty, "<çàùBatchMM>",     true),
            new EvaluateOptionCau("Batch", "Export Date", "MMM - Month (Jan - Dec)",      "{Batch Export Date[MMM]}",   string.Empty, "<çàùBatchMMM>",    true),
            new EvaluateOptionCau("Batch", "Export Date", "YY - Year (short)",            "{Batch Export Date[YY]}",    string.Empty, "<çàùBatchYY>",     true),
            new EvaluateOptionCau("Batch", "Export Date", "YYYY- Year (full)",        "{Batch Export Date[YYYY]}", string.Empty, "<çàùBatchYYYY>", true),
            new EvaluateOptionCau("Batch", "Export Time", "System Format", "{Batch Export Time[System Format]}",   string.Empty, "<çàùBatchTime>", true),
            new EvaluateOptionCau("Batch", "Export Time", "HHmmss - Time (24-hour format)", "{Batch Export Time[HHmmss]}",   string.Empty, "<çàùBatchHHmmss>", true),
            new EvaluateOptionCau("Batch", "Export Time", "hhmmsstt - Time (12-hour format)", "{Batch Export Time[hhmmsstt]}", string.Empty, "<çàùBatchhhmmsstt>", true),
            new EvaluateOptionCau("Batch", "Export Time", "HH - Hour (24-hour format)", "{Batch Export Time[HH]}",   string.Empty, "<çàùBatchHH>",  true),
            new EvaluateOptionCau("Batch", "Export Time", "hh - Hour (12-hour format)", "{Batch Export Time[hh]}",  string.Empty, "<çàùBatchhh>",  true),
            new EvaluateOptionCau("Batch", "Export Time", "mm - Minute",  "{Batch Export Time[mm]}",   string.Empty, "<çàùBatchmm>",  true),
            new EvaluateOptionCau("Batch", "Export Time", "ss - Second",  "{Batch Export Time[ss]}",   string.Empty, "<çàùBatchss>",  true),
            new EvaluateOptionCau("Batch", "Export Time", "tt - AM/PM",   "{Batch Export Time[tt]}",   string.Empty, "<çàùBatchtt>",  true),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{DDMMYYYY}", string.Empty, "<çàùBatchDDMMYYYY>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{MMDDYYYY}", string.Empty, "<çàùBatchMMDDYYYY>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{YYYYMMDD}", string.Empty, "<çàùBatchYYYYMMDD>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{JJJ}",      string.Empty, "<çàùBatchJJJ>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{YYJJJ}",    string.Empty, "<çàùBatchYYJJJ>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{DD}",       string.Empty, "<çàùBatchDD>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{DDD}",      string.Empty, "<çàùBatchDDD>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{MM}",       string.Empty, "<çàùBatchMM>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{MMM}",      string.Empty, "<çàùBatchMMM>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{YY}",       string.Empty, "<çàùBatchYY>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{YYYY}",     string.Empty, "<çàùBatchYYYY>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{HHmmss}",   string.Empty, "<çàùBatchHHmmss>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{hhmmsstt}", string.Empty, "<çàùBatchhhmmsstt>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{HH}",       string.Empty, "<çàùBatchHH>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{hh}",       string.Empty, "<çàùBatchhh>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{mm}",       string.Empty, "<çàùBatchmm>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{ss}",       string.Empty, "<çàùBatchss>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{tt}",       string.Empty, "<çàùBatchtt>"),

            new EvaluateOptionCau("Document", string.Empty, "Image Full File Name", "{Document Image Full File Name}",  string.Empty, "<çàùDocImageFileName>", true),
            new EvaluateOptionCau("Document", string.Empty, "Image File Path", "{Document Image File Path}",  string.Empty, "<çàùDocImageFilePath>", true),
            new EvaluateOptionCau("Document", string.Empty, "Image File Name", "{Document Image File Name}",  string.Empty, "<çàùDocImageOnlyFileName>", true),
            new EvaluateOptionCau("Document", "Image File Size", "in bytes", "{Document Image File Size}", string.Empty, "<çàùDocImageFileSize>", true),
            new EvaluateOptionCau("Document", "Image File Size", "in kilobytes", "{Document Image File Size KB}", string.Empty, "<çàùDocImageFileSizeKb>", true),
            new EvaluateOptionCau("Document", "Image File Size", "in megabytes", "{Document Image File Size MB}", string.Empty, "<çàùDocImageFileSizeMb>", true),
            new EvaluateOptionCau("Document", string.Empty, "Image File (Base64)", "{Document Image File Base64}",  string.Empty, "<çàùDocImageFileBase64>", true),
            new EvaluateOptionCau("Document", string.Empty, "Number",  "{Document Number}",   string.Empty, "<çàùDocNumber>",   true),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{Document Number}",   string.Empty, "<çàùDocNumberWithZero[1]>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{Document Number With Zeros[1]}", string.Empty, "<çàùDocNumber>"),
            new EvaluateOptionCau("Document", "Number With Leading Zeros", "2 Digits", "{Document Number With Zeros[2]}",  string.Empty, "<çàùDocNumberWithZero[2]>",  true),
            new EvaluateOptionCau("Document", "Number With Leading Zeros", "3 Digits", "{Document Number With Zeros[3]}",  string.Empty, "<çàùDocNumberWithZero[3]>",  true),
            new EvaluateOptionCau("Document", "Number With Leading Zeros", "4 Digits", "{Document Number With Zeros[4]}",  string.Empty, "<çàùDocNumberWithZero[4]>",  true),
            new EvaluateOptionCau("Document", "Number With Leading Zeros", "5 Digits", "{Document Number With Zeros[5]}",  string.Empty, "<çàùDocNumberWithZero[5]>",  true),
            new EvaluateOptionCau("Document", "Number With Leading Zeros", "6 Digits", "{Document Number With Zeros[6]}",  string.Empty, "<çàùDocNumberWithZero[6]>",  true),
            new EvaluateOptionCau("Document", "Number With Leading Zeros", "7 Digits", "{Document Number With Zeros[7]}",  string.Empty, "<çàùDocNumberWithZero[7]>",  true),
            new EvaluateOptionCau("Document", "Number With Leading Zeros", "8 Digits", "{Document Number With Zeros[8]}",  string.Empty, "<çàùDocNumberWithZero[8]>",  true),
            new EvaluateOptionCau("Document", string.Empty, "Page Count", "{Document Page Count}",   string.Empty, "<çàùDocImageCount>",   true),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{Document Page Count}",   string.Empty, "<çàùDocImageCountWithZero[1]>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{Document Page Count With Zeros[1]}", string.Empty, "<çàùDocImageCount>"),
            new EvaluateOptionCau("Document", "Page Count With Leading Zeros", "2 Digits", "{Document Page Count With Zeros[2]}",  string.Empty, "<çàùDocImageCountWithZero[2]>",  true),
            new EvaluateOptionCau("Document", "Page Count With Leading Zeros", "3 Digits", "{Document Page Count With Zeros[3]}",  string.Empty, "<çàùDocImageCountWithZero[3]>",  true),
            new EvaluateOptionCau("Document", "Page Count With Leading Zeros", "4 Digits", "{Document Page Count With Zeros[4]}",  string.Empty, "<çàùDocImageCountWithZero[4]>",  true),
            new EvaluateOptionCau("Document", "Page Count With Leading Zeros", "5 Digits", "{Document Page Count With Zeros[5]}",  string.Empty, "<çàùDocImageCountWithZero[5]>",  true),
            new EvaluateOptionCau("Document", "Page Count With Leading Zeros", "6 Digits", "{Document Page Count With Zeros[6]}",  string.Empty, "<çàùDocImageCountWithZero[6]>",  true),
            new EvaluateOptionCau("Document", "Page Count With Leading Zeros", "7 Digits", "{Document Page Count With Zeros[7]}",  string.Empty, "<çàùDocImageCountWithZero[7]>",  true),
            new EvaluateOptionCau("Document", "Page Count With Leading Zeros", "8 Digits", "{Document Page Count With Zeros[8]}",  string.Empty, "<çàùDocImageCountWithZero[8]>",  true),
            new EvaluateOptionCau("Document", "Export Date", "System Format", "{Document Export Date[System Format]}", string.Empty, "<çàùDocDate>", true),
            new EvaluateOptionCau("Document", "Export Date", "DDMMYYYY - Date", "{Document Export Date[DDMMYYYY]}",   string.Empty, "<çàùDocDDMMYYYY>", true),
            new EvaluateOptionCau("Document", "Export Date", "MMDDYYYY - Date", "{Document Export Date[MMDDYYYY]}",   string.Empty, "<çàùDocMMDDYYYY>", true),
            new EvaluateOptionCau("Document", "Export Date", "YYYYMMDD - Date", "{Document Export Date[YYYYMMDD]}",   string.Empty, "<çàùDocYYYYMMDD>", true),
            new EvaluateOptionCau("Document", "Export Date", "JJJ - Julian day of year (001 - 365/366)", "{Document Export Date[JJJ]}",     string.Empty, "<çàùDocJJJ>",    true),
            new EvaluateOptionCau("Document", "Export Date", "YYJJJ - Julian date", "{Document Export Date[YYJJJ]}",   string.Empty, "<çàùDocYYJJJ>", true),
            new EvaluateOptionCau("Document", "Export Date", "DD - Day of month (01 - 28/29/30/31)", "{Document Export Date[DD]}",    string.Empty, "<çàùDocDD>",     true),
            new EvaluateOptionCau("Document", "Export Date", "DDD - Day of week (Mon - Sun)",         "{Document Export Date[DDD]}",   string.Empty, "<çàùDocDDD>",    true),
            new EvaluateOptionCau("Document", "Export Date", "MM - Month (01 - 12)",         "{Document Export Date[MM]}",    string.Empty, "<çàùDocMM>",     true),
            new EvaluateOptionCau("Document", "Export Date", "MMM - Month (Jan - Dec)",      "{Document Export Date[MMM]}",   string.Empty, "<çàùDocMMM>",    true),
            new EvaluateOptionCau("Document", "Export Date", "YY - Year (short)",            "{Document Export Date[YY]}",    string.Empty, "<çàùDocYY>",     true),
            new EvaluateOptionCau("Document", "Export Date", "YYYY - Year (full)",        "{Document Export Date[YYYY]}", string.Empty, "<çàùDocYYYY>", true),
            new EvaluateOptionCau("Document", "Export Time", "System Format", "{Document Export Time[System Format]}",   string.Empty, "<çàùDocTime>", true),
            new EvaluateOptionCau("Document", "Export Time", "HHmmss - Time (24-hour format)", "{Document Export Time[HHmmss]}",   string.Empty, "<çàùDocHHmmss>", true),
            new EvaluateOptionCau("Document", "Export Time", "hhmmsstt - Time (12-hour format)", "{Document Export Time[hhmmsstt]}", string.Empty, "<çàùDochhmmsstt>", true),
            new EvaluateOptionCau("Document", "Export Time", "HH - Hour (24-hour format)", "{Document Export Time[HH]}",   string.Empty, "<çàùDocHH>",  true),
            new EvaluateOptionCau("Document", "Export Time", "hh - Hour (12-hour format)", "{Document Export Time[hh]}",  string.Empty, "<çàùDochh>",  true),
            new EvaluateOptionCau("Document", "Export Time", "mm - Minute",  "{Document Export Time[mm]}",   string.Empty, "<çàùDocmm>",  true),
            new EvaluateOptionCau("Document", "Export Time", "ss - Second",  "{Document Export Time[ss]}",   string.Empty, "<çàùDocss>",  true),
            new EvaluateOptionCau("Document", "Export Time", "tt - AM/PM",   "{Document Export Time[tt]}",   string.Empty, "<çàùDoctt>",  true),

            new EvaluateOptionCau("Document", "Index Values", "Field 1",  "{Document Index Value[1]}",  string.Empty, "<çàùexValue1>",   true),
            new EvaluateOptionCau("Document", "Index Values", "Field 2",  "{Document Index Value[2]}",  string.Empty, "<çàùexValue2>",   true),
            new EvaluateOptionCau("Document", "Index Values", "Field 3",  "{Document Index Value[3]}",  string.Empty, "<çàùexValue3>",   true),
            new EvaluateOptionCau("Document", "Index Values", "Field 4",  "{Document Index Value[4]}",  string.Empty, "<çàùexValue4>",   true),
            new EvaluateOptionCau("Document", "Index Values", "Field 5",  "{Document Index Value[5]}",  string.Empty, "<çàùexValue5>",   true),
            new EvaluateOptionCau("Document", "Index Values", "Field 6",  "{Document Index Value[6]}",  string.Empty, "<çàùexValue6>",   true),
            new EvaluateOptionCau("Document", "Index Values", "Field 7",  "{Document Index Value[7]}",  string.Empty, "<çàùexValue7>",   true),
            new EvaluateOptionCau("Document", "Index Values", "Field 8",  "{Document Index Value[8]}",  string.Empty, "<çàùexValue8>",   true),
            new EvaluateOptionCau("Document", "Index Values", "Field 9",  "{Document Index Value[9]}",  string.Empty, "<çàùexValue9>",   true),
            new EvaluateOptionCau("Document", "Index Values", "Field 10", "{Document Index Value[10]}", string.Empty, "<çàùexValue10>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 11", "{Document Index Value[11]}", string.Empty, "<çàùexValue11>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 12", "{Document Index Value[12]}", string.Empty, "<çàùexValue12>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 13", "{Document Index Value[13]}", string.Empty, "<çàùexValue13>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 14", "{Document Index Value[14]}", string.Empty, "<çàùexValue14>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 15", "{Document Index Value[15]}", string.Empty, "<çàùexValue15>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 16", "{Document Index Value[16]}", string.Empty, "<çàùexValue16>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 17", "{Document Index Value[17]}", string.Empty, "<çàùexValue17>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 18", "{Document Index Value[18]}", string.Empty, "<çàùexValue18>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 19", "{Document Index Value[19]}", string.Empty, "<çàùexValue19>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 20", "{Document Index Value[20]}", string.Empty, "<çàùexValue20>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 21", "{Document Index Value[21]}", string.Empty, "<çàùexValue21>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 22", "{Document Index Value[22]}", string.Empty, "<çàùexValue22>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 23", "{Document Index Value[23]}", string.Empty, "<çàùexValue23>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 24", "{Document Index Value[24]}", string.Empty, "<çàùexValue24>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 25", "{Document Index Value[25]}", string.Empty, "<çàùexValue25>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 26", "{Document Index Value[26]}", string.Empty, "<çàùexValue26>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 27", "{Document Index Value[27]}", string.Empty, "<çàùexValue27>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 28", "{Document Index Value[28]}", string.Empty, "<çàùexValue28>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 29", "{Document Index Value[29]}", string.Empty, "<çàùexValue29>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 30", "{Document Index Value[30]}", string.Empty, "<çàùexValue30>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 31", "{Document Index Value[31]}", string.Empty, "<çàùexValue31>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 32", "{Document Index Value[32]}", string.Empty, "<çàùexValue32>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 33", "{Document Index Value[33]}", string.Empty, "<çàùexValue33>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 34", "{Document Index Value[34]}", string.Empty, "<çàùexValue34>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 35", "{Document Index Value[35]}", string.Empty, "<çàùexValue35>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 36", "{Document Index Value[36]}", string.Empty, "<çàùexValue36>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 37", "{Document Index Value[37]}", string.Empty, "<çàùexValue37>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 38", "{Document Index Value[38]}", string.Empty, "<çàùexValue38>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 39", "{Document Index Value[39]}", string.Empty, "<çàùexValue39>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 40", "{Document Index Value[40]}", string.Empty, "<çàùexValue40>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 41", "{Document Index Value[41]}", string.Empty, "<çàùexValue41>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 42", "{Document Index Value[42]}", string.Empty, "<çàùexValue42>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 43", "{Document Index Value[43]}", string.Empty, "<çàùexValue43>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 44", "{Document Index Value[44]}", string.Empty, "<çàùexValue44>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 45", "{Document Index Value[45]}", string.Empty, "<çàùexValue45>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 46", "{Document Index Value[46]}", string.Empty, "<çàùexValue46>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 47", "{Document Index Value[47]}", string.Empty, "<çàùexValue47>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 48", "{Document Index Value[48]}", string.Empty, "<çàùexValue48>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 49", "{Document Index Value[49]}", string.Empty, "<çàùexValue49>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 50", "{Document Index Value[50]}", string.Empty, "<çàùexValue50>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 51", "{Document Index Value[51]}", string.Empty, "<çàùexValue51>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 52", "{Document Index Value[52]}", string.Empty, "<çàùexValue52>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 53", "{Document Index Value[53]}", string.Empty, "<çàùexValue53>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 54", "{Document Index Value[54]}", string.Empty, "<çàùexValue54>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 55", "{Document Index Value[55]}", string.Empty, "<çàùexValue55>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 56", "{Document Index Value[56]}", string.Empty, "<çàùexValue56>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 57", "{Document Index Value[57]}", string.Empty, "<çàùexValue57>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 58", "{Document Index Value[58]}", string.Empty, "<çàùexValue58>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 59", "{Document Index Value[59]}", string.Empty, "<çàùexValue59>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 60", "{Document Index Value[60]}", string.Empty, "<çàùexValue60>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 61", "{Document Index Value[61]}", string.Empty, "<çàùexValue61>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 62", "{Document Index Value[62]}", string.Empty, "<çàùexValue62>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 63", "{Document Index Value[63]}", string.Empty, "<çàùexValue63>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 64", "{Document Index Value[64]}", string.Empty, "<çàùexValue64>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 65", "{Document Index Value[65]}", string.Empty, "<çàùexValue65>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 66", "{Document Index Value[66]}", string.Empty, "<çàùexValue66>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 67", "{Document Index Value[67]}", string.Empty, "<çàùexValue67>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 68", "{Document Index Value[68]}", string.Empty, "<çàùexValue68>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 69", "{Document Index Value[69]}", string.Empty, "<çàùexValue69>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 70", "{Document Index Value[70]}", string.Empty, "<çàùexValue70>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 71", "{Document Index Value[71]}", string.Empty, "<çàùexValue71>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 72", "{Document Index Value[72]}", string.Empty, "<çàùexValue72>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 73", "{Document Index Value[73]}", string.Empty, "<çàùexValue73>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 74", "{Document Index Value[74]}", string.Empty, "<çàùexValue74>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 75", "{Document Index Value[75]}", string.Empty, "<çàùexValue75>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 76", "{Document Index Value[76]}", string.Empty, "<çàùexValue76>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 77", "{Document Index Value[77]}", string.Empty, "<çàùexValue77>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 78", "{Document Index Value[78]}", string.Empty, "<çàùexValue78>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 79", "{Document Index Value[79]}", string.Empty, "<çàùexValue79>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 80", "{Document Index Value[80]}", string.Empty, "<çàùexValue80>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 81", "{Document Index Value[81]}", string.Empty, "<çàùexValue81>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 82", "{Document Index Value[82]}", string.Empty, "<çàùexValue82>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 83", "{Document Index Value[83]}", string.Empty, "<çàùexValue83>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 84", "{Document Index Value[84]}", string.Empty, "<çàùexValue84>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 85", "{Document Index Value[85]}", string.Empty, "<çàùexValue85>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 86", "{Document Index Value[86]}", string.Empty, "<çàùexValue86>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 87", "{Document Index Value[87]}", string.Empty, "<çàùexValue87>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 88", "{Document Index Value[88]}", string.Empty, "<çàùexValue88>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 89", "{Document Index Value[89]}", string.Empty, "<çàùexValue89>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 90", "{Document Index Value[90]}", string.Empty, "<çàùexValue90>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 91", "{Document Index Value[91]}", string.Empty, "<çàùexValue91>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 92", "{Document Index Value[92]}", string.Empty, "<çàùexValue92>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 93", "{Document Index Value[93]}", string.Empty, "<çàùexValue93>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 94", "{Document Index Value[94]}", string.Empty, "<çàùexValue94>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 95", "{Document Index Value[95]}", string.Empty, "<çàùexValue95>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 96", "{Document Index Value[96]}", string.Empty, "<çàùexValue96>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 97", "{Document Index Value[97]}", string.Empty, "<çàùexValue97>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 98", "{Document Index Value[98]}", string.Empty, "<çàùexValue98>",  true),
            new EvaluateOptionCau("Document", "Index Values", "Field 99", "{Document Index Value[99]}", string.Empty, "<çàùexValue99>",  true),

            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue1}",  string.Empty, "<çàùexValue1>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue2}",  string.Empty, "<çàùexValue2>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue3}",  string.Empty, "<çàùexValue3>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue4}",  string.Empty, "<çàùexValue4>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue5}",  string.Empty, "<çàùexValue5>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue6}",  string.Empty, "<çàùexValue6>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue7}",  string.Empty, "<çàùexValue7>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue8}",  string.Empty, "<çàùexValue8>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue9}",  string.Empty, "<çàùexValue9>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue10}", string.Empty, "<çàùexValue10>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue11}", string.Empty, "<çàùexValue11>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue12}", string.Empty, "<çàùexValue12>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue13}", string.Empty, "<çàùexValue13>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue14}", string.Empty, "<çàùexValue14>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue15}", string.Empty, "<çàùexValue15>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue16}", string.Empty, "<çàùexValue16>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue17}", string.Empty, "<çàùexValue17>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue18}", string.Empty, "<çàùexValue18>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue19}", string.Empty, "<çàùexValue19>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue20}", string.Empty, "<çàùexValue20>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue21}", string.Empty, "<çàùexValue21>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue22}", string.Empty, "<çàùexValue22>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue23}", string.Empty, "<çàùexValue23>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue24}", string.Empty, "<çàùexValue24>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue25}", string.Empty, "<çàùexValue25>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue26}", string.Empty, "<çàùexValue26>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue27}", string.Empty, "<çàùexValue27>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue28}", string.Empty, "<çàùexValue28>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue29}", string.Empty, "<çàùexValue29>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue30}", string.Empty, "<çàùexValue30>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue31}", string.Empty, "<çàùexValue31>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue32}", string.Empty, "<çàùexValue32>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue33}", string.Empty, "<çàùexValue33>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue34}", string.Empty, "<çàùexValue34>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue35}", string.Empty, "<çàùexValue35>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue36}", string.Empty, "<çàùexValue36>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue37}", string.Empty, "<çàùexValue37>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue38}", string.Empty, "<çàùexValue38>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue39}", string.Empty, "<çàùexValue39>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue40}", string.Empty, "<çàùexValue40>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue41}", string.Empty, "<çàùexValue41>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue42}", string.Empty, "<çàùexValue42>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue43}", string.Empty, "<çàùexValue43>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue44}", string.Empty, "<çàùexValue44>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue45}", string.Empty, "<çàùexValue45>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue46}", string.Empty, "<çàùexValue46>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue47}", string.Empty, "<çàùexValue47>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue48}", string.Empty, "<çàùexValue48>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue49}", string.Empty, "<çàùexValue49>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue50}", string.Empty, "<çàùexValue50>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue51}", string.Empty, "<çàùexValue51>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue52}", string.Empty, "<çàùexValue52>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue53}", string.Empty, "<çàùexValue53>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue54}", string.Empty, "<çàùexValue54>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue55}", string.Empty, "<çàùexValue55>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue56}", string.Empty, "<çàùexValue56>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue57}", string.Empty, "<çàùexValue57>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue58}", string.Empty, "<çàùexValue58>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue59}", string.Empty, "<çàùexValue59>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue60}", string.Empty, "<çàùexValue60>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue61}", string.Empty, "<çàùexValue61>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue62}", string.Empty, "<çàùexValue62>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue63}", string.Empty, "<çàùexValue63>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue64}", string.Empty, "<çàùexValue64>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue65}", string.Empty, "<çàùexValue65>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue66}", string.Empty, "<çàùexValue66>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue67}", string.Empty, "<çàùexValue67>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue68}", string.Empty, "<çàùexValue68>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue69}", string.Empty, "<çàùexValue69>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue70}", string.Empty, "<çàùexValue70>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue71}", string.Empty, "<çàùexValue71>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue72}", string.Empty, "<çàùexValue72>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue73}", string.Empty, "<çàùexValue73>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue74}", string.Empty, "<çàùexValue74>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue75}", string.Empty, "<çàùexValue75>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue76}", string.Empty, "<çàùexValue76>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue77}", string.Empty, "<çàùexValue77>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue78}", string.Empty, "<çàùexValue78>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue79}", string.Empty, "<çàùexValue79>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue80}", string.Empty, "<çàùexValue80>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue81}", string.Empty, "<çàùexValue81>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue82}", string.Empty, "<çàùexValue82>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue83}", string.Empty, "<çàùexValue83>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue84}", string.Empty, "<çàùexValue84>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue85}", string.Empty, "<çàùexValue85>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue86}", string.Empty, "<çàùexValue86>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue87}", string.Empty, "<çàùexValue87>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue88}", string.Empty, "<çàùexValue88>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue89}", string.Empty, "<çàùexValue89>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue90}", string.Empty, "<çàùexValue90>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue91}", string.Empty, "<çàùexValue91>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue92}", string.Empty, "<çàùexValue92>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue93}", string.Empty, "<çàùexValue93>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue94}", string.Empty, "<çàùexValue94>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue95}", string.Empty, "<çàùexValue95>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue96}", string.Empty, "<çàùexValue96>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue97}", string.Empty, "<çàùexValue97>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue98}", string.Empty, "<çàùexValue98>"),
            new EvaluateOptionCau(string.Empty, string.Empty, string.Empty, "{IndexValue99}", string.Empty, "<çàùexValue99>"),
         };

      #endregion

      #region Properties, Indexers

      /// <summary>
      /// Returns the fixed caption "Document Content". It reads no instance state, so the result is
      /// the same before and after any Evaluate call.
      /// </summary>
      internal override string Label()
      {
         return "Document Content";
      }

      /// <summary>
      /// Returns the static m_EvaluateOptions array itself, not a copy. Every caller and every
      /// instance therefore share one array, and replacing an element through the returned
      /// reference would change it for all of them.
      /// </summary>
      internal override EvaluateOptionCau[] Options()
      {
         return m_EvaluateOptions;
      }

      /// <summary>
      /// Reports Syntax.Text for this evaluator. The value is constant and does not depend on the
      /// fields that Evaluate sets.
      /// </summary>
      internal override Syntax SyntaxCheck()
      {
         return Syntax.Text;
      }

      #endregion

      #region Methods

      /// <summary>
      /// Batch name returned by the BatchName tag. Evaluate assigns the caller's value as given, so
      /// if the caller passed null, that tag returns null, the same result as the switch's default
      /// branch.
      /// </summary>
      private string m_BatchName = string.Empty;
      /// <summary>
      /// Batch export time. Every Batch date and time tag formats this one value, so all of them in
      /// one text describe the same instant. Evaluate overwrites it with the caller's value. The
      /// initializer's clock reading is seen only if OptionValue runs before any Evaluate call.
      /// </summary>
      private DateTime m_BatchExportTime = DateTime.Now;

      /// <summary>
      /// Image file name as passed to Evaluate. The full-name, path and name-only tags are computed
      /// from it with Path methods. The size and base64 tags read m_DocumentImageLocalFileName
      /// instead.
      /// </summary>
      private string m_DocumentImageFileName = string.Empty;
      /// <summary>
      /// Path that the file-system reads use. FileSize and File.ReadAllBytes open this path, not
      /// m_DocumentImageFileName, so a size or base64 tag can refer to a different file than the
      /// name tags show.
      /// </summary>
      private string m_DocumentImageLocalFileName = string.Empty;
      /// <summary>
      /// Document number. The DocNumber tags print it plain or padded with leading zeros to 2
      /// through 8 digits.
      /// </summary>
      private int m_DocumentNumber = 0;
      /// <summary>
      /// Page count. The DocImageCount tags format it exactly like the document number.
      /// </summary>
      private int m_DocumentPageCount = 0;
      /// <summary>
      /// The starting value is the time the instance was constructed. Evaluate sets it to the
      /// time each document is evaluated, as it is exported then.
      /// </summary>
      private DateTime m_DocumentExportTime = DateTime.Now;

      /// <summary>
      /// Index field values. The tag for field N reads position N-1 through GetValue. Evaluate
      /// replaces this initial empty list with the caller's list object.
      /// </summary>
      private List<string> m_IndexFieldValues = new List<string>();

      /// <summary>
      /// Backing field for Instance. It stays null until Instance is first read.
      /// </summary>
      private static EvaluateDocumentContent m_Instance;
      /// <summary>
      /// Shared instance, created the first time it is read. Everyone who uses Instance shares the
      /// fields that Evaluate fills, so values stored by one Evaluate call remain until the next
      /// call replaces them.
      /// </summary>
      internal static EvaluateDocumentContent Instance
      {
         // The ?? operator creates the object only when the field is still null. Every later read
         // returns the same stored object.
         get { return m_Instance ?? (m_Instance = new EvaluateDocumentContent()); }
      }

      /// <summary>
      /// Entry point for one document. It stores every argument in its field, stamps the document
      /// export time with the current clock, and then hands the text to the base class's
      /// single-argument Evaluate, returning that result unchanged. The order matters: OptionValue
      /// reads only the fields, never these parameters, so the fields must be filled before the
      /// text is passed on. No argument is checked here, so nulls, negative numbers and a null list
      /// are stored exactly as given.
      /// </summary>
      internal string Evaluate(string text,
                               string batchName, DateTime batchExportTime,
                               string documentImageFileName,
                               string documentImageLocalFileName, int documentNumber, int documentPageCount,
                               List<string> indexFieldValues)
      {
         // Assigned before the text is evaluated so that the BatchName tag shows this batch and
         // not the previous one.
         m_BatchName = batchName;
         // Taken from the caller rather than from the clock. Documents of one batch can therefore
         // share the same batch date and time while each gets its own document time.
         m_BatchExportTime = batchExportTime;

         // Source for the full-name, directory and name-only tags.
         m_DocumentImageFileName = documentImageFileName;
         // Source for the size and base64 tags, which read the file from disk.
         m_DocumentImageLocalFileName = documentImageLocalFileName;
         // Stored as given. A negative number still formats with its minus sign in the padded
         // tags.
         m_DocumentNumber = documentNumber;
         // Stored as given and formatted like the document number.
         m_DocumentPageCount = documentPageCount;
         // The clock is read once per call, so all Document date and time tags in this text come
         // from one instant. For example, the DD and HH tags cannot fall on either side of
         // midnight within one evaluation.
         m_DocumentExportTime = DateTime.Now;

         // Keeps a reference to the caller's list object, not a copy. After this call returns, the
         // field still refers to the same list the caller holds.
         m_IndexFieldValues = indexFieldValues;

         // Base class method, called only after every field above has been assigned.
         return Evaluate(text);
      }

      /// <summary>
      /// Maps one tag string to its replacement text, using the values last stored by Evaluate. The
      /// switch compares whole strings exactly and is case-sensitive, so the BatchHH and Batchhh
      /// tags are separate cases. A tag not listed here returns null, which a caller can tell apart
      /// from a legitimately empty value such as the Nothing tag. allowAllFields is passed on only
      /// to GetValue for the index value tags; every other case ignores it.
      /// </summary>
      internal override string OptionValue(string tag, bool allowAllFields)
      {
         // One case per tag. Each case returns at once, so the cases cannot fall through into one
         // another.
         switch (tag)
         {
            // Returns empty text, so the "{çàùNothing}" row in the table contributes nothing.
            case "<çàùNothing>": return string.Empty;
            // Returns a single double-quote character.
            case "<çàùQuote>": return "\"";
            // Read from Utilities each time this tag is resolved, not stored by Evaluate, so the
            // result does not depend on any document.
            case "<çàùUserName>": return Utilities.UserName;
            // Also read from Utilities each time, independent of the stored document values.
            case "<çàùStationID>": return Utilities.ComputerName;

            // Returns the stored batch name unchanged.
            case "<çàùBatchName>": return m_BatchName;
            // ToShortDateString uses the current culture's short date pattern. The same day can
            // therefore print with a different digit order and separators on different machines,
            // while the fixed-pattern tags below always keep their order.
            case "<çàùBatchDate>": return m_BatchExportTime.ToShortDateString();
            // Fixed order with no separators: two-digit day, two-digit month, four-digit year.
            // Eight characters in every culture.
            case "<çàùBatchDDMMYYYY>": return m_BatchExportTime.ToString("ddMMyyyy");
            // Same parts as the previous tag, with the month first.
            case "<çàùBatchMMDDYYYY>": return m_BatchExportTime.ToString("MMddyyyy");
            // Year, then month, then day. The strings sort in date order.
            case "<çàùBatchYYYYMMDD>": return m_BatchExportTime.ToString("yyyyMMdd");
            // DayOfYear runs from 1 to 365, or to 366 in a leap year. D3 pads to three digits, so
            // day 9 gives "009", day 36 gives "036" and day 366 gives "366".
            case "<çàùBatchJJJ>": return string.Format("{0:D3}", m_BatchExportTime.DayOfYear);
            // The arguments are listed day first, but the format string puts argument 1, the
            // two-digit year, before argument 0. The output is therefore year then day: Year % 100
            // = 7 and DayOfYear = 36 give "07036". The % 100 keeps only the last two year digits,
            // and D2 restores a leading zero.
            case "<çàùBatchYYJJJ>": return string.Format("{1:D2}{0:D3}", m_BatchExportTime.DayOfYear, m_BatchExportTime.Year % 100);
            // dd is the day of the month, zero-padded, from "01" to "31".
            case "<çàùBatchDD>": return m_BatchExportTime.ToString("dd");
            // ddd is the abbreviated day name from the current culture, so it varies with the
            // language setting.
            case "<çàùBatchDDD>": return m_BatchExportTime.ToString("ddd");
            // MM is the month number, zero-padded, from "01" to "12".
            case "<çàùBatchMM>": return m_BatchExportTime.ToString("MM");
            // MMM is the abbreviated month name from the current culture, not a number.
            case "<çàùBatchMMM>": return m_BatchExportTime.ToString("MMM");
            // yy gives the last two digits of the year, zero-padded.
            case "<çàùBatchYY>": return m_BatchExportTime.ToString("yy");
            // yyyy gives the full year with at least four digits.
            case "<çàùBatchYYYY>": return m_BatchExportTime.ToString("yyyy");
            // ToLongTimeString uses the culture's long time pattern. Whether seconds or an AM/PM
            // designator appear depends on that pattern.
            case "<çàùBatchTime>": return m_BatchExportTime.ToLongTimeString();
            // HH is the 24-hour hour, so 14:05:09 gives "140509".
            case "<çàùBatchHHmmss>": return m_BatchExportTime.ToString("HHmmss");
            // hh is the 12-hour hour, and tt appends the designator, so 14:05:09 gives "020509PM"
            // in a culture that uses PM. In a culture with an empty designator, tt prints nothing
            // and only six digits remain.
            case "<çàùBatchhhmmsstt>": return m_BatchExportTime.ToString("hhmmsstt");
            // 24-hour hour from "00" to "23".
            case "<çàùBatchHH>": return m_BatchExportTime.ToString("HH");
            // 12-hour hour: hour 0 and hour 12 both print as "12", and hour 14 prints as "02".
            case "<çàùBatchhh>": return m_BatchExportTime.ToString("hh");
            // Lowercase mm is minutes. Uppercase MM, used by the date tags above, is the month.
            case "<çàùBatchmm>": return m_BatchExportTime.ToString("mm");
            // Seconds, zero-padded, from "00" to "59".
            case "<çàùBatchss>": return m_BatchExportTime.ToString("ss");
            // Designator alone. The text comes from the current culture and can be empty.
            case "<çàùBatchtt>": return m_BatchExportTime.ToString("tt");

            // Returns the stored name unchanged, including null if Evaluate received null.
            case "<çàùDocImageFileName>": return m_DocumentImageFileName;
            // The guard returns empty text for a null or empty name without calling Path.
            // Otherwise "C:\scans\doc1.tif" gives "C:\scans", and a bare "doc1.tif" gives an empty
            // string.
            case "<çàùDocImageFilePath>": return string.IsNullOrEmpty(m_DocumentImageFileName) ? string.Empty : Path.GetDirectoryName(m_DocumentImageFileName);
            // GetFileName drops the directory but keeps the extension, so "C:\scans\doc1.tif"
            // gives "doc1.tif". The same null-or-empty guard applies.
            case "<çàùDocImageOnlyFileName>": return string.IsNullOrEmpty(m_DocumentImageFileName) ? string.Empty : Path.GetFileName(m_DocumentImageFileName);
            // Size in bytes from FileSize. FileSize gives 0 when the file cannot be read, so a
            // missing file prints "0" rather than failing.
            case "<çàùDocImageFileSize>": return FileSize(m_DocumentImageLocalFileName).ToString();
            // Dividing by 1024.0 makes the division floating point. The "0" format then rounds to
            // a whole number: 1800 bytes is about 1.76 and prints "2", while 400 bytes is about
            // 0.39 and prints "0".
            case "<çàùDocImageFileSizeKb>": return (FileSize(m_DocumentImageLocalFileName) / 1024.0).ToString("0");
            // 1048576 is 1024 × 1024. Two decimals are kept, with the current culture's decimal
            // separator: 1,500,000 bytes is about 1.4305 and prints "1.43", and a missing file
            // prints "0.00".
            case "<çàùDocImageFileSizeMb>": return (FileSize(m_DocumentImageLocalFileName) / 1048576.0).ToString("0.00");
            // Reads the whole local file into memory and base64-encodes it. The output is four
            // characters per three bytes, rounded up, so a 1000-byte file yields 1336 characters.
            // Two literal names are checked first. One returns a fixed descriptive text. The
            // other, like a null or empty name, returns empty text without touching the disk. Any
            // exception from reading or encoding is caught and also yields empty text.
            case "<çàùDocImageFileBase64>": try
                                               {
                                                  // The conditional expression is checked left to
                                                  // right: first the literal that gives the fixed
                                                  // text, then the other literal or an empty name, and
                                                  // only then the file read.
                                                  return ((m_DocumentImageLocalFileName == "Document Image File Name") ? "Document Image File converted to base64" :
                                                          ((m_DocumentImageLocalFileName == "No image file name, because no image file is created.") ||
                                                           (string.IsNullOrEmpty(m_DocumentImageLocalFileName))) ? string.Empty : Convert.ToBase64String(File.ReadAllBytes(m_DocumentImageLocalFileName)));
                                               }
                                               catch (Exception) { return string.Empty; }
            // Plain "{0}" formatting with no padding, so 7 prints "7".
            case "<çàùDocNumber>": return string.Format("{0}", m_DocumentNumber);
            // Same format as the DocNumber case. The table rows that link "{Document Number}" and
            // "{Document Number With Zeros[1]}" to either tag therefore produce identical text.
            case "<çàùDocNumberWithZero[1]>": return string.Format("{0}", m_DocumentNumber);
            // D2 pads with leading zeros to at least two digits, so 7 gives "07". D never
            // truncates, so 123 stays "123". A negative value keeps its sign before the padding,
            // so -7 gives "-07".
            case "<çàùDocNumberWithZero[2]>": return string.Format("{0:D2}", m_DocumentNumber);
            // At least three digits: 7 gives "007", and 42 gives "042".
            case "<çàùDocNumberWithZero[3]>": return string.Format("{0:D3}", m_DocumentNumber);
            case "<çàùDocNumberWithZero[4]>": return string.Format("{0:D4}", m_DocumentNumber);
            case "<çàùDocNumberWithZero[5]>": return string.Format("{0:D5}", m_DocumentNumber);
            case "<çàùDocNumberWithZero[6]>": return string.Format("{0:D6}", m_DocumentNumber);
            case "<çàùDocNumberWithZero[7]>": return string.Format("{0:D7}", m_DocumentNumber);
            // Widest padding offered: 42 gives "00000042", and a number with more than eight
            // digits prints in full.
            case "<çàùDocNumberWithZero[8]>": return string.Format("{0:D8}", m_DocumentNumber);
            // Page count with no padding, so 3 prints "3".
            case "<çàùDocImageCount>": return string.Format("{0}", m_DocumentPageCount);
            // Same output as the DocImageCount case, so either table row for one-digit page counts
            // gives the same text.
            case "<çàùDocImageCountWithZero[1]>": return string.Format("{0}", m_DocumentPageCount);
            // Padding follows the document number cases exactly: 3 pages with D2 give "03".
            case "<çàùDocImageCountWithZero[2]>": return string.Format("{0:D2}", m_DocumentPageCount);
            case "<çàùDocImageCountWithZero[3]>": return string.Format("{0:D3}", m_DocumentPageCount);
            case "<çàùDocImageCountWithZero[4]>": return string.Format("{0:D4}", m_DocumentPageCount);
            case "<çàùDocImageCountWithZero[5]>": return string.Format("{0:D5}", m_DocumentPageCount);
            case "<çàùDocImageCountWithZero[6]>": return string.Format("{0:D6}", m_DocumentPageCount);
            case "<çàùDocImageCountWithZero[7]>": return string.Format("{0:D7}", m_DocumentPageCount);
            // Eight-digit padding, so 12 pages give "00000012".
            case "<çàùDocImageCountWithZero[8]>": return string.Format("{0:D8}", m_DocumentPageCount);
            // The Document time tags mirror the Batch ones but read m_DocumentExportTime, which
            // Evaluate sets from the clock on every call.
            case "<çàùDocDate>": return m_DocumentExportTime.ToShortDateString();
            case "<çàùDocDDMMYYYY>": return m_DocumentExportTime.ToString("ddMMyyyy");
            case "<çàùDocMMDDYYYY>": return m_DocumentExportTime.ToString("MMddyyyy");
            case "<çàùDocYYYYMMDD>": return m_DocumentExportTime.ToString("yyyyMMdd");
            // Day of the year of the document time, padded to three digits; day 36 gives "036".
            case "<çàùDocJJJ>": return string.Format("{0:D3}", m_DocumentExportTime.DayOfYear);
            // Same argument swap as the batch version: year digits first, then the three-digit
            // day.
            case "<çàùDocYYJJJ>": return string.Format("{1:D2}{0:D3}", m_DocumentExportTime.DayOfYear, m_DocumentExportTime.Year % 100);
            case "<çàùDocDD>": return m_DocumentExportTime.ToString("dd");
            // Abbreviated day name from the current culture.
            case "<çàùDocDDD>": return m_DocumentExportTime.ToString("ddd");
            case "<çàùDocMM>": return m_DocumentExportTime.ToString("MM");
            // Abbreviated month name from the current culture.
            case "<çàùDocMMM>": return m_DocumentExportTime.ToString("MMM");
            case "<çàùDocYY>": return m_DocumentExportTime.ToString("yy");
            case "<çàùDocYYYY>": return m_DocumentExportTime.ToString("yyyy");
            // Long time pattern of the current culture, so the output format can vary between
            // machines.
            case "<çàùDocTime>": return m_DocumentExportTime.ToLongTimeString();
            case "<çàùDocHHmmss>": return m_DocumentExportTime.ToString("HHmmss");
            // 12-hour time plus the designator. The trailing part can be empty in some cultures.
            case "<çàùDochhmmsstt>": return m_DocumentExportTime.ToString("hhmmsstt");
            case "<çàùDocHH>": return m_DocumentExportTime.ToString("HH");
            case "<çàùDochh>": return m_DocumentExportTime.ToString("hh");
            case "<çàùDocmm>": return m_DocumentExportTime.ToString("mm");
            case "<çàùDocss>": return m_DocumentExportTime.ToString("ss");
            // Designator of the document time alone. It can be empty per culture.
            case "<çàùDoctt>": return m_DocumentExportTime.ToString("tt");

            // Tag numbers start at one and GetValue positions start at zero, so field 1 reads
            // position 0. Both "{Document Index Value[1]}" and "{IndexValue1}" in the table lead
            // to this case. allowAllFields is passed through unchanged.
            case "<çàùexValue1>": return GetValue(m_IndexFieldValues, 0, allowAllFields);
            case "<çàùexValue2>": return GetValue(m_IndexFieldValues, 1, allowAllFields);
            case "<çàùexValue3>": return GetValue(m_IndexFieldValues, 2, allowAllFields);
            case "<çàùexValue4>": return GetValue(m_IndexFieldValues, 3, allowAllFields);
            case "<çàùexValue5>": return GetValue(m_IndexFieldValues, 4, allowAllFields);
            case "<çàùexValue6>": return GetValue(m_IndexFieldValues, 5, allowAllFields);
            case "<çàùexValue7>": return GetValue(m_IndexFieldValues, 6, allowAllFields);
            case "<çàùexValue8>": return GetValue(m_IndexFieldValues, 7, allowAllFields);
            case "<çàùexValue9>": return GetValue(m_IndexFieldValues, 8, allowAllFields);
            // The switch matches whole strings, so the tag for field 1 never matches the tag for
            // field 10 even though one begins the other. Field 10 reads position 9.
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
            // Highest index tag: field 99 reads position 98. Both the table and this switch stop
            // at 99, so a 100th value in the list has no tag.
            case "<çàùexValue99>": return GetValue(m_IndexFieldValues, 98, allowAllFields);
            // Any tag not listed returns null, including tags that belong to other evaluators'
            // tables.
            default: return null;
         }
      }

      /// <summary>
      /// Returns the length in bytes of the named file, or 0 when it cannot be determined. Creating
      /// the FileInfo throws for a null, empty or malformed path, and reading Length throws when
      /// the path does not name an existing file. Both are caught here, so 0 means both an empty
      /// file and any failure.
      /// </summary>
      private static long FileSize(string fileName)
      {
         // A new FileInfo is built on each call, so the size reflects the file on disk at that
         // moment. The bytes, KB and MB tags each call this method separately.
         try { return new FileInfo(fileName).Length; }
         catch (Exception) { }
         // Reached only after an exception. An existing empty file returns its 0 length from the
         // try block instead.
         return 0;
      }

      #endregion
   }
}
