/*
 * Turns a naming template for an exported document into text by replacing placeholders with batch,
 * document, index-field, sequence and file values. The static option table pairs each placeholder
 * a user can type with an internal tag, and OptionValue maps each tag to a value read from this
 * object's fields. The ten-argument Evaluate has to run first: it stores its arguments in those
 * fields and then hands the template to the inherited single-argument Evaluate. Instance hands out
 * one shared object, so its fields keep the last call's values until the next call replaces them.
 */
namespace AllaRa
{
   /// <summary>
   /// Specialises the EvaluateText base by overriding four members: Options, Label, SyntaxCheck and
   /// OptionValue. Every value it resolves comes from one of two places: the fields set on each
   /// call, or GALRANIA.Common.Utilities for the user and station tags.
   /// </summary>
   internal class EvaluateDocumentIndexName : GALRANIA.Common.EvaluateText
   {
      /// <summary>
      /// Holds the object handed out by Instance. It stays null until the first read of that
      /// property and is not assigned anywhere else afterwards.
      /// </summary>
      private static EvaluateDocumentIndexName m_Instance = null;

      /// <summary>
      /// Value for &lt;BatchName&gt;, replaced on every call to the ten-argument Evaluate and
      /// returned as stored. A null batch name therefore comes back as null, the same result the
      /// default case gives for an unknown tag.
      /// </summary>
      private string m_BatchName = string.Empty;
      /// <summary>
      /// Source for every &lt;Batch...&gt; date and time tag. The DateTime.Now initializer only
      /// shows up in output if a tag is resolved before the ten-argument Evaluate has run on this
      /// object.
      /// </summary>
      private System.DateTime m_BatchExportTime = System.DateTime.Now;
      /// <summary>
      /// Source for &lt;DocNumber&gt; and the &lt;DocNumberWithZero[n]&gt; tags, which print it
      /// either with no padding or with D-format zero padding.
      /// </summary>
      private int m_DocumentNumber = 0;
      /// <summary>
      /// Source for the &lt;DocImageCount...&gt; tags, which the option table offers to users under
      /// the Document Page Count captions.
      /// </summary>
      private int m_DocumentPageCount = 0;
      /// <summary>
      /// Source for every &lt;Doc...&gt; date and time tag. It is kept apart from the batch time so
      /// that one template can hold both.
      /// </summary>
      private System.DateTime m_DocumentExportTime = System.DateTime.Now;
      /// <summary>
      /// Holds whatever list the caller passed in. The initial empty list is replaced by reference
      /// on each call, so index field N in a template reads element N-1 of the caller's own list.
      /// </summary>
      private System.Collections.Generic.List<string> m_IndexFieldValues = new System.Collections.Generic.List<string>();
      /// <summary>
      /// Returned unchanged for &lt;OriginalFileName&gt;; no trimming or path handling happens in
      /// this class.
      /// </summary>
      private string m_OriginalFileName = string.Empty;
      /// <summary>
      /// Drives all &lt;SequenceCounter...&gt; tags. The value 1 is special only for the plain
      /// &lt;SequenceCounter&gt; tag, which then yields an empty string.
      /// </summary>
      private int m_SequenceNumber = 0;
      /// <summary>
      /// Returned unchanged for &lt;FileTypeExtension&gt;, so any leading dot must already be part
      /// of the value the caller passes.
      /// </summary>
      private string m_FileTypeExtension = string.Empty;

      /// <summary>
      /// Each entry's fourth argument is the placeholder written in a template and its sixth is the
      /// tag that OptionValue switches on, so every tag here needs a case there spelled with the
      /// same letter case; &lt;BatchHH&gt; and &lt;Batchhh&gt; are different tags. Entries with an
      /// empty caption and no last argument are shorthand spellings such as {YYYY} or {IndexValue3}
      /// that reuse an existing tag. {Document Number} is listed for both &lt;DocNumber&gt; and
      /// &lt;DocNumberWithZero[1]&gt;, and both format as plain {0}, so either match gives the same
      /// text.
      /// </summary>
      private static readonly GALRANIA.Common.EvaluateOption[] m_EvaluateOptions =
      {
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, "Clear", string.Empty, string.Empty, string.Empty, true),

         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, @"\ - Folder separator", @"\", string.Empty, string.Empty, true),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, "My text here", "My text here", "This is an example. You can type in any text you want.", string.Empty, true),

         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, "User Name", "{User Name}", string.Empty, "<UserName>", true ),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, "Station ID", "{Station ID}", string.Empty, "<StationID>", true),

         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty),
         // Batch, "",""
         new GALRANIA.Common.EvaluateOption("Batch", string.Empty, "Name", "{Batch Name}", string.Empty, "<BatchName>", true ),

         // Batch Export Date, "",""
         new GALRANIA.Common.EvaluateOption("Batch", "Export Date", "System Format", "{Batch Export Date[System Format]}", string.Empty, "<BatchDate>", true ),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Date", "DDMMYYYY - Date", "{Batch Export Date[DDMMYYYY]}", string.Empty, "<BatchDDMMYYYY>", true),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Date", "MMDDYYYY - Date", "{Batch Export Date[MMDDYYYY]}", string.Empty, "<BatchMMDDYYYY>", true),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Date", "YYYYMMDD - Date", "{Batch Export Date[YYYYMMDD]}", string.Empty, "<BatchYYYYMMDD>", true),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Date", "JJJ - Julian day of year (001 - 365/366)", "{Batch Export Date[JJJ]}", string.Empty, "<BatchJJJ>", true),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Date", "YYJJJ - Julian date", "{Batch Export Date[YYJJJ]}", string.Empty, "<BatchYYJJJ>", true),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Date", "DD - Day of month (01 - 28/29/30/31)", "{Batch Export Date[DD]}", string.Empty, "<BatchDD>", true),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Date", "DDD - Day of week (Mon - Sun)", "{Batch Export Date[DDD]}", string.Empty, "<BatchDDD>", true),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Date", "MM - Month (01 - 12)", "{Batch Export Date[MM]}", string.Empty, "<BatchMM>", true ),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Date", "MMM - Month (Jan - Dec)", "{Batch Export Date[MMM]}", string.Empty, "<BatchMMM>", true),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Date", "YY - Year (short)", "{Batch Export Date[YY]}", string.Empty, "<BatchYY>", true),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Date", "YYYY- Year (full)", "{Batch Export Date[YYYY]}", string.Empty, "<BatchYYYY>", true),

         // Batch Export Time, "",""
         new GALRANIA.Common.EvaluateOption("Batch", "Export Time", "System Format", "{Batch Export Time[System Format]}", string.Empty, "<BatchTime>", true ),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Time", "HHmmss - Time (24-hour format)", "{Batch Export Time[HHmmss]}", string.Empty, "<BatchHHmmss>", true),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Time", "hhmmsstt - Time (12-hour format)", "{Batch Export Time[hhmmsstt]}", string.Empty, "<Batchhhmmsstt>", true ),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Time", "HH - Hour (24-hour format)", "{Batch Export Time[HH]}", string.Empty, "<BatchHH>", true ),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Time", "hh - Hour (12-hour format)", "{Batch Export Time[hh]}", string.Empty, "<Batchhh>", true),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Time", "mm - Minute", "{Batch Export Time[mm]}", string.Empty, "<Batchmm>", true ),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Time", "ss - Second", "{Batch Export Time[ss]}", string.Empty, "<Batchss>", true ),
         new GALRANIA.Common.EvaluateOption("Batch", "Export Time", "tt - AM/PM", "{Batch Export Time[tt]}", string.Empty, "<Batchtt>", true ),

         // Batch Export Date shorthand, "",""
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{DDMMYYYY}", string.Empty, "<BatchDDMMYYYY>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{MMDDYYYY}", string.Empty, "<BatchMMDDYYYY>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{YYYYMMDD}", string.Empty, "<BatchYYYYMMDD>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{JJJ}", string.Empty, "<BatchJJJ>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{YYJJJ}", string.Empty, "<BatchYYJJJ>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{DD}", string.Empty, "<BatchDD>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{DDD}", string.Empty, "<BatchDDD>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{MM}", string.Empty, "<BatchMM>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{MMM}", string.Empty, "<BatchMMM>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{YY}", string.Empty, "<BatchYY>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{YYYY}", string.Empty, "<BatchYYYY>"),

         // Batch Export Time shorthand, "",""
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{HHmmss}", string.Empty, "<BatchHHmmss>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{hhmmsstt}", string.Empty, "<Batchhhmmsstt>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{HH}", string.Empty, "<BatchHH>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{hh}", string.Empty, "<Batchhh>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{mm}", string.Empty, "<Batchmm>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{ss}", string.Empty, "<Batchss>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{tt}", string.Empty, "<Batchtt>"),

         // Document, "",""
         new GALRANIA.Common.EvaluateOption("Document", string.Empty, "Number", "{Document Number}", string.Empty, "<DocNumber>", true ),

         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{Document Number}", string.Empty, "<DocNumberWithZero[1]>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{Document Number With Zeros[1]}", string.Empty, "<DocNumber>"),
         new GALRANIA.Common.EvaluateOption("Document", "Number With Leading Zeros", "2 Digits", "{Document Number With Zeros[2]}", string.Empty, "<DocNumberWithZero[2]>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Number With Leading Zeros", "3 Digits", "{Document Number With Zeros[3]}", string.Empty, "<DocNumberWithZero[3]>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Number With Leading Zeros", "4 Digits", "{Document Number With Zeros[4]}", string.Empty, "<DocNumberWithZero[4]>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Number With Leading Zeros", "5 Digits", "{Document Number With Zeros[5]}", string.Empty, "<DocNumberWithZero[5]>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Number With Leading Zeros", "6 Digits", "{Document Number With Zeros[6]}", string.Empty, "<DocNumberWithZero[6]>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Number With Leading Zeros", "7 Digits", "{Document Number With Zeros[7]}", string.Empty, "<DocNumberWithZero[7]>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Number With Leading Zeros", "8 Digits", "{Document Number With Zeros[8]}", string.Empty, "<DocNumberWithZero[8]>", true ),

         new GALRANIA.Common.EvaluateOption("Document", string.Empty, "Page Count", "{Document Page Count}", string.Empty, "<DocImageCount>", true ),

         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{Document Page Count}", string.Empty, "<DocImageCountWithZero[1]>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{Document Page Count With Zeros[1]}", string.Empty, "<DocImageCount>"),
         new GALRANIA.Common.EvaluateOption("Document", "Page Count With Leading Zeros", "2 Digits", "{Document Page Count With Zeros[2]}", string.Empty, "<DocImageCountWithZero[2]>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Page Count With Leading Zeros", "3 Digits", "{Document Page Count With Zeros[3]}", string.Empty, "<DocImageCountWithZero[3]>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Page Count With Leading Zeros", "4 Digits", "{Document Page Count With Zeros[4]}", string.Empty, "<DocImageCountWithZero[4]>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Page Count With Leading Zeros", "5 Digits", "{Document Page Count With Zeros[5]}", string.Empty, "<DocImageCountWithZero[5]>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Page Count With Leading Zeros", "6 Digits", "{Document Page Count With Zeros[6]}", string.Empty, "<DocImageCountWithZero[6]>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Page Count With Leading Zeros", "7 Digits", "{Document Page Count With Zeros[7]}", string.Empty, "<DocImageCountWithZero[7]>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Page Count With Leading Zeros", "8 Digits", "{Document Page Count With Zeros[8]}", string.Empty, "<DocImageCountWithZero[8]>", true ),

         // Document Export Date, "",""
         new GALRANIA.Common.EvaluateOption("Document", "Export Date", "System Format", "{Document Export Date[System Format]}", string.Empty, "<DocDate>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Export Date", "DDMMYYYY - Date", "{Document Export Date[DDMMYYYY]}", string.Empty, "<DocDDMMYYYY>", true),
         new GALRANIA.Common.EvaluateOption("Document", "Export Date", "MMDDYYYY - Date", "{Document Export Date[MMDDYYYY]}", string.Empty, "<DocMMDDYYYY>", true),
         new GALRANIA.Common.EvaluateOption("Document", "Export Date", "YYYYMMDD - Date", "{Document Export Date[YYYYMMDD]}", string.Empty, "<DocYYYYMMDD>", true),
         new GALRANIA.Common.EvaluateOption("Document", "Export Date", "JJJ - Julian day of year (001 - 365/366)", "{Document Export Date[JJJ]}", string.Empty, "<DocJJJ>", true),
         new GALRANIA.Common.EvaluateOption("Document", "Export Date", "YYJJJ - Julian date", "{Document Export Date[YYJJJ]}", string.Empty, "<DocYYJJJ>", true),
         new GALRANIA.Common.EvaluateOption("Document", "Export Date", "DD - Day of month (01 - 28/29/30/31)", "{Document Export Date[DD]}", string.Empty, "<DocDD>", true),
         new GALRANIA.Common.EvaluateOption("Document", "Export Date", "DDD - Day of week (Mon - Sun)", "{Document Export Date[DDD]}", string.Empty, "<DocDDD>", true),
         new GALRANIA.Common.EvaluateOption("Document", "Export Date", "MM - Month (01 - 12)", "{Document Export Date[MM]}", string.Empty, "<DocMM>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Export Date", "MMM - Month (Jan - Dec)", "{Document Export Date[MMM]}", string.Empty, "<DocMMM>", true),
         new GALRANIA.Common.EvaluateOption("Document", "Export Date", "YY - Year (short)", "{Document Export Date[YY]}", string.Empty, "<DocYY>", true),
         new GALRANIA.Common.EvaluateOption("Document", "Export Date", "YYYY - Year (full)", "{Document Export Date[YYYY]}", string.Empty, "<DocYYYY>", true),

         // Document Export Time, "",""
         new GALRANIA.Common.EvaluateOption("Document", "Export Time", "System Format", "{Document Export Time[System Format]}", string.Empty, "<DocTime>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Export Time", "HHmmss - Time (24-hour format)", "{Document Export Time[HHmmss]}", string.Empty, "<DocHHmmss>", true),
         new GALRANIA.Common.EvaluateOption("Document", "Export Time", "hhmmsstt - Time (12-hour format)", "{Document Export Time[hhmmsstt]}", string.Empty, "<Dochhmmsstt>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Export Time", "HH - Hour (24-hour format)", "{Document Export Time[HH]}", string.Empty, "<DocHH>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Export Time", "hh - Hour (12-hour format)", "{Document Export Time[hh]}", string.Empty, "<Dochh>", true),
         new GALRANIA.Common.EvaluateOption("Document", "Export Time", "mm - Minute", "{Document Export Time[mm]}", string.Empty, "<Docmm>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Export Time", "ss - Second", "{Document Export Time[ss]}", string.Empty, "<Docss>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Export Time", "tt - AM/PM", "{Document Export Time[tt]}", string.Empty, "<Doctt>", true ),

         // Document Index Value, "",""
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 1", "{Document Index Value[1]}", string.Empty, "<IndexValue1>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 2", "{Document Index Value[2]}", string.Empty, "<IndexValue2>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 3", "{Document Index Value[3]}", string.Empty, "<IndexValue3>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 4", "{Document Index Value[4]}", string.Empty, "<IndexValue4>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 5", "{Document Index Value[5]}", string.Empty, "<IndexValue5>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 6", "{Document Index Value[6]}", string.Empty, "<IndexValue6>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 7", "{Document Index Value[7]}", string.Empty, "<IndexValue7>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 8", "{Document Index Value[8]}", string.Empty, "<IndexValue8>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 9", "{Document Index Value[9]}", string.Empty, "<IndexValue9>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 10", "{Document Index Value[10]}", string.Empty, "<IndexValue10>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 11", "{Document Index Value[11]}", string.Empty, "<IndexValue11>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 12", "{Document Index Value[12]}", string.Empty, "<IndexValue12>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 13", "{Document Index Value[13]}", string.Empty, "<IndexValue13>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 14", "{Document Index Value[14]}", string.Empty, "<IndexValue14>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 15", "{Document Index Value[15]}", string.Empty, "<IndexValue15>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 16", "{Document Index Value[16]}", string.Empty, "<IndexValue16>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 17", "{Document Index Value[17]}", string.Empty, "<IndexValue17>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 18", "{Document Index Value[18]}", string.Empty, "<IndexValue18>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 19", "{Document Index Value[19]}", string.Empty, "<IndexValue19>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 20", "{Document Index Value[20]}", string.Empty, "<IndexValue20>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 21", "{Document Index Value[21]}", string.Empty, "<IndexValue21>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 22", "{Document Index Value[22]}", string.Empty, "<IndexValue22>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 23", "{Document Index Value[23]}", string.Empty, "<IndexValue23>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 24", "{Document Index Value[24]}", string.Empty, "<IndexValue24>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 25", "{Document Index Value[25]}", string.Empty, "<IndexValue25>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 26", "{Document Index Value[26]}", string.Empty, "<IndexValue26>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 27", "{Document Index Value[27]}", string.Empty, "<IndexValue27>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 28", "{Document Index Value[28]}", string.Empty, "<IndexValue28>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 29", "{Document Index Value[29]}", string.Empty, "<IndexValue29>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 30", "{Document Index Value[30]}", string.Empty, "<IndexValue30>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 31", "{Document Index Value[31]}", string.Empty, "<IndexValue31>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 32", "{Document Index Value[32]}", string.Empty, "<IndexValue32>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 33", "{Document Index Value[33]}", string.Empty, "<IndexValue33>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 34", "{Document Index Value[34]}", string.Empty, "<IndexValue34>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 35", "{Document Index Value[35]}", string.Empty, "<IndexValue35>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 36", "{Document Index Value[36]}", string.Empty, "<IndexValue36>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 37", "{Document Index Value[37]}", string.Empty, "<IndexValue37>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 38", "{Document Index Value[38]}", string.Empty, "<IndexValue38>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 39", "{Document Index Value[39]}", string.Empty, "<IndexValue39>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 40", "{Document Index Value[40]}", string.Empty, "<IndexValue40>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 41", "{Document Index Value[41]}", string.Empty, "<IndexValue41>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 42", "{Document Index Value[42]}", string.Empty, "<IndexValue42>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 43", "{Document Index Value[43]}", string.Empty, "<IndexValue43>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 44", "{Document Index Value[44]}", string.Empty, "<IndexValue44>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 45", "{Document Index Value[45]}", string.Empty, "<IndexValue45>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 46", "{Document Index Value[46]}", string.Empty, "<IndexValue46>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 47", "{Document Index Value[47]}", string.Empty, "<IndexValue47>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 48", "{Document Index Value[48]}", string.Empty, "<IndexValue48>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 49", "{Document Index Value[49]}", string.Empty, "<IndexValue49>", true ),
         new GALRANIA.Common.EvaluateOption("Document", "Index Values", "Field 50", "{Document Index Value[50]}", string.Empty, "<IndexValue50>", true ),

         // Document Index Value shorthand, "",""
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue1}", string.Empty, "<IndexValue1>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue2}", string.Empty, "<IndexValue2>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue3}", string.Empty, "<IndexValue3>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue4}", string.Empty, "<IndexValue4>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue5}", string.Empty, "<IndexValue5>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue6}", string.Empty, "<IndexValue6>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue7}", string.Empty, "<IndexValue7>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue8}", string.Empty, "<IndexValue8>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue9}", string.Empty, "<IndexValue9>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue10}", string.Empty, "<IndexValue10>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue11}", string.Empty, "<IndexValue11>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue12}", string.Empty, "<IndexValue12>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue13}", string.Empty, "<IndexValue13>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue14}", string.Empty, "<IndexValue14>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue15}", string.Empty, "<IndexValue15>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue16}", string.Empty, "<IndexValue16>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue17}", string.Empty, "<IndexValue17>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue18}", string.Empty, "<IndexValue18>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue19}", string.Empty, "<IndexValue19>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue20}", string.Empty, "<IndexValue20>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue21}", string.Empty, "<IndexValue21>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue22}", string.Empty, "<IndexValue22>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue23}", string.Empty, "<IndexValue23>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue24}", string.Empty, "<IndexValue24>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue25}", string.Empty, "<IndexValue25>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue26}", string.Empty, "<IndexValue26>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue27}", string.Empty, "<IndexValue27>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue28}", string.Empty, "<IndexValue28>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue29}", string.Empty, "<IndexValue29>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue30}", string.Empty, "<IndexValue30>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue31}", string.Empty, "<IndexValue31>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue32}", string.Empty, "<IndexValue32>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue33}", string.Empty, "<IndexValue33>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue34}", string.Empty, "<IndexValue34>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue35}", string.Empty, "<IndexValue35>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue36}", string.Empty, "<IndexValue36>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue37}", string.Empty, "<IndexValue37>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue38}", string.Empty, "<IndexValue38>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue39}", string.Empty, "<IndexValue39>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue40}", string.Empty, "<IndexValue40>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue41}", string.Empty, "<IndexValue41>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue42}", string.Empty, "<IndexValue42>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue43}", string.Empty, "<IndexValue43>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue44}", string.Empty, "<IndexValue44>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue45}", string.Empty, "<IndexValue45>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue46}", string.Empty, "<IndexValue46>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue47}", string.Empty, "<IndexValue47>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue48}", string.Empty, "<IndexValue48>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue49}", string.Empty, "<IndexValue49>"),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue50}", string.Empty, "<IndexValue50>"),

         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty),
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, "Original File Name", "{Original File Name}",
            "The name of the original image file, before import by FolderScan.\r\nFolderScan allows for the import of image files from a folder.", "<OriginalFileName>", true),

         // Sequence Number, ""
         new GALRANIA.Common.EvaluateOption("Sequence Number", string.Empty, "1,2,3...", "{Sequence Number[1]}", string.Empty, "<SequenceCounter[1]>", true ),
         // Sequence Number, "With Leading Spaces"
         new GALRANIA.Common.EvaluateOption("Sequence Number", "With Leading Spaces", "2 digits", "{Sequence Number[2]}", string.Empty, "<SequenceCounter[2]>", true ),
         new GALRANIA.Common.EvaluateOption("Sequence Number", "With Leading Spaces", "3 digits", "{Sequence Number[3]}", string.Empty, "<SequenceCounter[3]>", true ),
         new GALRANIA.Common.EvaluateOption("Sequence Number", "With Leading Spaces", "4 digits", "{Sequence Number[4]}", string.Empty, "<SequenceCounter[4]>", true ),
         new GALRANIA.Common.EvaluateOption("Sequence Number", "With Leading Spaces", "5 digits", "{Sequence Number[5]}", string.Empty, "<SequenceCounter[5]>", true ),
         new GALRANIA.Common.EvaluateOption("Sequence Number", "With Leading Spaces", "6 digits", "{Sequence Number[6]}", string.Empty, "<SequenceCounter[6]>", true ),
         new GALRANIA.Common.EvaluateOption("Sequence Number", "With Leading Spaces", "7 digits", "{Sequence Number[7]}", string.Empty, "<SequenceCounter[7]>", true ),
         new GALRANIA.Common.EvaluateOption("Sequence Number", "With Leading Spaces", "8 digits", "{Sequence Number[8]}", string.Empty, "<SequenceCounter[8]>", true ),
         // Sequence Number, "With Leading Zeros"
         new GALRANIA.Common.EvaluateOption("Sequence Number", "With Leading Zeros", "2 digits", "{Sequence Number[02]}", string.Empty, "<SequenceCounter[02]>", true ),
         new GALRANIA.Common.EvaluateOption("Sequence Number", "With Leading Zeros", "3 digits", "{Sequence Number[03]}", string.Empty, "<SequenceCounter[03]>", true ),
         new GALRANIA.Common.EvaluateOption("Sequence Number", "With Leading Zeros", "4 digits", "{Sequence Number[04]}", string.Empty, "<SequenceCounter[04]>", true ),
         new GALRANIA.Common.EvaluateOption("Sequence Number", "With Leading Zeros", "5 digits", "{Sequence Number[05]}", string.Empty, "<SequenceCounter[05]>", true ),
         new GALRANIA.Common.EvaluateOption("Sequence Number", "With Leading Zeros", "6 digits", "{Sequence Number[06]}", string.Empty, "<SequenceCounter[06]>", true ),
         new GALRANIA.Common.EvaluateOption("Sequence Number", "With Leading Zeros", "7 digits", "{Sequence Number[07]}", string.Empty, "<SequenceCounter[07]>", true ),
         new GALRANIA.Common.EvaluateOption("Sequence Number", "With Leading Zeros", "8 digits", "{Sequence Number[08]}", string.Empty, "<SequenceCounter[08]>", true ),
         // Sequence Number, ""
         new GALRANIA.Common.EvaluateOption("Sequence Number", string.Empty, ", (2), (3)...", "{Sequence Number}", "Empty when the file name does not exist.\r\nIt is incremented when the file name already exists.", "<SequenceCounter>", true ),

         // File Type Extension, ""
         new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, "File Type Extension", "{File Type Extension}", string.Empty, "<FileTypeExtension>", true ),
      };

      /// <summary>
      /// Gives the base class the full placeholder list. The same static array comes back every
      /// time, so all instances and callers share it.
      /// </summary>
      internal override GALRANIA.Common.EvaluateOption[] Options()
      {
         // readonly fixes only the field, not the array elements, so callers have to treat the
         // returned array as read-only or every later call sees their change.
         return m_EvaluateOptions;
      }
			  
    
      /// <summary>
      /// Supplies the fixed caption for this evaluator; the result does not depend on any field or
      /// on which call is in progress.
      /// </summary>
      internal override string Label()
      {
         return "Document Index Name";
      }

      /// <summary>
      /// The constructor is public as well as reachable through Instance, so separate objects with
      /// their own fields can be made. Each new object starts with the field initializer values
      /// declared above.
      /// </summary>
      public EvaluateDocumentIndexName()
      {
      }

      /// <summary>
      /// Reports which syntax rule set the base class should apply to templates for this evaluator.
      /// </summary>
      internal override GALRANIA.Common.EvaluateText.Syntax SyntaxCheck()
      {
         // Returns the same constant whatever the template or the stored field values are.
         return GALRANIA.Common.EvaluateText.Syntax.UnixPath;
      }

      /// <summary>
      /// Creates the shared evaluator lazily on the first read and returns that same object on
      /// every read after that.
      /// </summary>
      internal static EvaluateDocumentIndexName Instance
      {
         get
         {
            // Only the first access takes this branch, because nothing else in the class assigns
            // m_Instance.
            if( null == m_Instance )
            {
               // Uses the public constructor, so the shared object starts with the same field
               // defaults as any other instance.
               m_Instance = new EvaluateDocumentIndexName();
            }
            return m_Instance;
         }
      }

      /// <summary>
      /// Sets the per-document context, then evaluates the template. The arguments are copied into
      /// fields first because the inherited Evaluate(text) takes only the template, leaving
      /// OptionValue to read the context from this object. Example: with documentNumber 7, the
      /// table pairs {Document Number With Zeros[3]} with &lt;DocNumberWithZero[3]&gt;, which
      /// OptionValue formats as 007.
      /// </summary>
      internal string Evaluate( string text, string batchName, System.DateTime batchExportTime, 
         int documentNumber, int documentPageCount, System.DateTime documentExportTime, 
         System.Collections.Generic.List<string> indexFieldValues, string originalFileName, int sequenceNumber, 
         string fileTypeExtension )
      {
         // Set values to evaluate
         m_BatchName = batchName;
         // The batch time is stored before evaluation so that every batch date and time tag in one
         // template reads the same instant.
         m_BatchExportTime = batchExportTime;
         // Stored as given. Zero or negative numbers are formatted as they are, and the D formats
         // put any minus sign in front of the zeros.
         m_DocumentNumber = documentNumber;
         // Stored as given; it feeds only the page count tags.
         m_DocumentPageCount = documentPageCount;
         // May differ from the batch export time stored just above, and each time feeds its own
         // set of tags.
         m_DocumentExportTime = documentExportTime;
         // Stored by reference, so changes the caller makes to the list after this call still show
         // up in later tag lookups on this object.
         m_IndexFieldValues = indexFieldValues;
         // Kept exactly as passed; no checks are made on this value.
         m_OriginalFileName = originalFileName;
         // Nothing in this class increments the sequence number, so each call must supply the
         // value wanted for that name.
         m_SequenceNumber = sequenceNumber;
         // Kept exactly as passed, to be returned by the <FileTypeExtension> tag.
         m_FileTypeExtension = fileTypeExtension;

         // Evaluate text
         return Evaluate( text );
      }

      /// <summary>
      /// Maps one tag from the option table to its text for the current context. allowAllFields is
      /// used only by the index value tags, which forward it to GetValue. Every case returns
      /// straight out of the switch, so no case falls through into another, and any tag without a
      /// case reaches the default.
      /// </summary>
      internal override string OptionValue( string tag, bool allowAllFields )
      {
         // A string switch compares with ordinal, case-sensitive equality, so a tag must match the
         // option table character for character.
         switch( tag )
         {
            // Comes from GALRANIA.Common.Utilities when the tag is resolved, not from the
            // arguments given to Evaluate.
            case "<UserName>": return GALRANIA.Common.Utilities.UserName;
            // Also read from Utilities on each lookup, so a template that uses this tag twice
            // reads ComputerName twice.
            case "<StationID>": return GALRANIA.Common.Utilities.ComputerName;
            
            // Returns whatever Evaluate last stored, including null.
            case "<BatchName>": return m_BatchName;
            
            // ToShortDateString uses the current culture's short date pattern, so the order and
            // separators of the result depend on the machine's settings. The fixed-pattern tags
            // below do not have this dependence.
            case "<BatchDate>": return m_BatchExportTime.ToShortDateString();
            // Custom patterns give fixed-width digits. For example, day 5 of month 3 gives 0503
            // followed by the four year digits.
            case "<BatchDDMMYYYY>": return m_BatchExportTime.ToString( "ddMMyyyy" );
            // Month first, then day, then year; day 5 of month 3 gives 0305 followed by the four
            // year digits.
            case "<BatchMMDDYYYY>": return m_BatchExportTime.ToString( "MMddyyyy" );
            // Year first with fixed widths, so names built from this tag sort in date order as
            // plain text.
            case "<BatchYYYYMMDD>": return m_BatchExportTime.ToString( "yyyyMMdd" );
            // DayOfYear runs from 1 to 366, so D3 always gives exactly three digits; day 32
            // becomes 032.
            case "<BatchJJJ>": return string.Format( "{0:D3}", m_BatchExportTime.DayOfYear );
            // Format argument 1 (the two-digit year) is written before argument 0 (the day of
            // year). Example: a Year % 100 of 7 with DayOfYear 45 gives 07045.
            case "<BatchYYJJJ>": return string.Format( "{1:D2}{0:D3}", m_BatchExportTime.DayOfYear, m_BatchExportTime.Year % 100 );
            // Two-digit day of the month; day 5 becomes 05.
            case "<BatchDD>": return m_BatchExportTime.ToString( "dd" );
            // Abbreviated day name from the current culture, so its text and length depend on the
            // machine's language settings.
            case "<BatchDDD>": return m_BatchExportTime.ToString( "ddd" );
            // Two-digit month number. Uppercase MM here means month; lowercase mm further down
            // means minutes.
            case "<BatchMM>": return m_BatchExportTime.ToString( "MM" );
            // Abbreviated month name; unlike the numeric MM above, it depends on the culture.
            case "<BatchMMM>": return m_BatchExportTime.ToString( "MMM" );
            // Last two digits of the year, always two characters.
            case "<BatchYY>": return m_BatchExportTime.ToString( "yy" );
            // Full four-digit year.
            case "<BatchYYYY>": return m_BatchExportTime.ToString( "yyyy" );

            // Uses the current culture's long time pattern, which can contain colons and, in some
            // cultures, an AM/PM designator.
            case "<BatchTime>": return m_BatchExportTime.ToLongTimeString();
            // 24-hour clock with no separators: 14:05:09 becomes 140509.
            case "<BatchHHmmss>": return m_BatchExportTime.ToString( "HHmmss" );
            // 12-hour clock with the designator appended. Midnight's hour shows as 12, and the
            // designator text comes from the culture.
            case "<Batchhhmmsstt>": return m_BatchExportTime.ToString( "hhmmsstt" );
            // 24-hour hour, from 00 to 23.
            case "<BatchHH>": return m_BatchExportTime.ToString( "HH" );
            // Hour 0 and hour 12 both show as 12 here, so a template needs tt as well to tell them
            // apart.
            case "<Batchhh>": return m_BatchExportTime.ToString( "hh" );
            // Lowercase mm is minutes, from 00 to 59.
            case "<Batchmm>": return m_BatchExportTime.ToString( "mm" );
            // Two-digit seconds, from 00 to 59.
            case "<Batchss>": return m_BatchExportTime.ToString( "ss" );
            // Designator from the current culture; in cultures that define no AM/PM designator
            // this yields an empty string.
            case "<Batchtt>": return m_BatchExportTime.ToString( "tt" );

            // Plain decimal with no padding; a negative number keeps its minus sign.
            case "<DocNumber>": return string.Format( "{0}", m_DocumentNumber );
            // Gives the same output as <DocNumber>, which is why the table can map {Document
            // Number} and {Document Number With Zeros[1]} to either tag.
            case "<DocNumberWithZero[1]>": return string.Format( "{0}", m_DocumentNumber );
            // D2 pads to at least two digits and never truncates: 5 becomes 05, and 123 stays 123.
            case "<DocNumberWithZero[2]>": return string.Format( "{0:D2}", m_DocumentNumber );
            // Example: 42 with D3 gives 042.
            case "<DocNumberWithZero[3]>": return string.Format( "{0:D3}", m_DocumentNumber );
            // With D formats the minus sign does not count toward the width, so -5 with D4 gives
            // -0005.
            case "<DocNumberWithZero[4]>": return string.Format( "{0:D4}", m_DocumentNumber );
            // The width grows by one for each tag up to eight, and each tag uses the matching Dn
            // specifier.
            case "<DocNumberWithZero[5]>": return string.Format( "{0:D5}", m_DocumentNumber );
            case "<DocNumberWithZero[6]>": return string.Format( "{0:D6}", m_DocumentNumber );
            case "<DocNumberWithZero[7]>": return string.Format( "{0:D7}", m_DocumentNumber );
            // Eight digits is the widest padding offered; larger values still print in full.
            case "<DocNumberWithZero[8]>": return string.Format( "{0:D8}", m_DocumentNumber );

            // The page count tags mirror the document number tags but read m_DocumentPageCount.
            case "<DocImageCount>": return string.Format( "{0}", m_DocumentPageCount );
            // Gives the same output as <DocImageCount>.
            case "<DocImageCountWithZero[1]>": return string.Format( "{0}", m_DocumentPageCount );
            // Example: 3 pages with D2 gives 03.
            case "<DocImageCountWithZero[2]>": return string.Format( "{0:D2}", m_DocumentPageCount );
            case "<DocImageCountWithZero[3]>": return string.Format( "{0:D3}", m_DocumentPageCount );
            case "<DocImageCountWithZero[4]>": return string.Format( "{0:D4}", m_DocumentPageCount );
            // Example: 12 pages with D5 gives 00012.
            case "<DocImageCountWithZero[5]>": return string.Format( "{0:D5}", m_DocumentPageCount );
            case "<DocImageCountWithZero[6]>": return string.Format( "{0:D6}", m_DocumentPageCount );
            case "<DocImageCountWithZero[7]>": return string.Format( "{0:D7}", m_DocumentPageCount );
            // Values wider than eight digits are not cut, so 123456789 pages prints all nine
            // digits.
            case "<DocImageCountWithZero[8]>": return string.Format( "{0:D8}", m_DocumentPageCount );

            // The document-time versions of the batch date tags, reading m_DocumentExportTime
            // instead of m_BatchExportTime; this one uses the culture's short date pattern.
            case "<DocDate>": return m_DocumentExportTime.ToShortDateString();
            // Same fixed pattern as the batch version, so the width stays at eight digits whatever
            // the culture.
            case "<DocDDMMYYYY>": return m_DocumentExportTime.ToString( "ddMMyyyy" );
            case "<DocMMDDYYYY>": return m_DocumentExportTime.ToString( "MMddyyyy" );
            // Year first, so these values sort in date order as plain text.
            case "<DocYYYYMMDD>": return m_DocumentExportTime.ToString( "yyyyMMdd" );
            // Day-of-year padding works as for <BatchJJJ>: 1 gives 001, and 366 gives 366.
            case "<DocJJJ>": return string.Format( "{0:D3}", m_DocumentExportTime.DayOfYear );
            // Uses the same swapped argument order as <BatchYYJJJ>: the two-digit year first, then
            // the three-digit day.
            case "<DocYYJJJ>": return string.Format( "{1:D2}{0:D3}", m_DocumentExportTime.DayOfYear, m_DocumentExportTime.Year % 100 );
            case "<DocDD>": return m_DocumentExportTime.ToString( "dd" );
            // Abbreviated weekday name, which depends on the culture.
            case "<DocDDD>": return m_DocumentExportTime.ToString( "ddd" );
            case "<DocMM>": return m_DocumentExportTime.ToString( "MM" );
            // Abbreviated month name, which depends on the culture.
            case "<DocMMM>": return m_DocumentExportTime.ToString( "MMM" );
            // Two-digit year; the century is dropped.
            case "<DocYY>": return m_DocumentExportTime.ToString( "yy" );
            case "<DocYYYY>": return m_DocumentExportTime.ToString( "yyyy" );

            // Long time pattern of the current culture, as for <BatchTime>.
            case "<DocTime>": return m_DocumentExportTime.ToLongTimeString();
            // 24-hour clock, six digits with no separators.
            case "<DocHHmmss>": return m_DocumentExportTime.ToString( "HHmmss" );
            // 12-hour form with the culture's designator; 13:04:02 gives 010402 followed by the PM
            // text.
            case "<Dochhmmsstt>": return m_DocumentExportTime.ToString( "hhmmsstt" );
            case "<DocHH>": return m_DocumentExportTime.ToString( "HH" );
            // 12-hour hour, so hour 0 shows as 12.
            case "<Dochh>": return m_DocumentExportTime.ToString( "hh" );
            // Minutes, not month; the month is the uppercase MM case above.
            case "<Docmm>": return m_DocumentExportTime.ToString( "mm" );
            case "<Docss>": return m_DocumentExportTime.ToString( "ss" );
            // Empty in cultures that define no AM/PM designator.
            case "<Doctt>": return m_DocumentExportTime.ToString( "tt" );

            // Index tags count from one while the list counts from zero, so <IndexValue1> asks
            // GetValue for element 0. allowAllFields is passed through unchanged.
            case "<IndexValue1>": return GetValue( m_IndexFieldValues, 0, allowAllFields );
            case "<IndexValue2>": return GetValue( m_IndexFieldValues, 1, allowAllFields );
            case "<IndexValue3>": return GetValue( m_IndexFieldValues, 2, allowAllFields );
            case "<IndexValue4>": return GetValue( m_IndexFieldValues, 3, allowAllFields );
            case "<IndexValue5>": return GetValue( m_IndexFieldValues, 4, allowAllFields );
            case "<IndexValue6>": return GetValue( m_IndexFieldValues, 5, allowAllFields );
            case "<IndexValue7>": return GetValue( m_IndexFieldValues, 6, allowAllFields );
            case "<IndexValue8>": return GetValue( m_IndexFieldValues, 7, allowAllFields );
            case "<IndexValue9>": return GetValue( m_IndexFieldValues, 8, allowAllFields );
            // Tag 10 asks for index 9; every case in this block follows the rule of tag number
            // minus one.
            case "<IndexValue10>": return GetValue( m_IndexFieldValues, 9, allowAllFields );
            case "<IndexValue11>": return GetValue( m_IndexFieldValues, 10, allowAllFields );
            case "<IndexValue12>": return GetValue( m_IndexFieldValues, 11, allowAllFields );
            case "<IndexValue13>": return GetValue( m_IndexFieldValues, 12, allowAllFields );
            case "<IndexValue14>": return GetValue( m_IndexFieldValues, 13, allowAllFields );
            case "<IndexValue15>": return GetValue( m_IndexFieldValues, 14, allowAllFields );
            case "<IndexValue16>": return GetValue( m_IndexFieldValues, 15, allowAllFields );
            case "<IndexValue17>": return GetValue( m_IndexFieldValues, 16, allowAllFields );
            case "<IndexValue18>": return GetValue( m_IndexFieldValues, 17, allowAllFields );
            case "<IndexValue19>": return GetValue( m_IndexFieldValues, 18, allowAllFields );
            case "<IndexValue20>": return GetValue( m_IndexFieldValues, 19, allowAllFields );
            case "<IndexValue21>": return GetValue( m_IndexFieldValues, 20, allowAllFields );
            case "<IndexValue22>": return GetValue( m_IndexFieldValues, 21, allowAllFields );
            case "<IndexValue23>": return GetValue( m_IndexFieldValues, 22, allowAllFields );
            case "<IndexValue24>": return GetValue( m_IndexFieldValues, 23, allowAllFields );
            // Field 25 asks for index 24, continuing the minus-one rule.
            case "<IndexValue25>": return GetValue( m_IndexFieldValues, 24, allowAllFields );
            case "<IndexValue26>": return GetValue( m_IndexFieldValues, 25, allowAllFields );
            case "<IndexValue27>": return GetValue( m_IndexFieldValues, 26, allowAllFields );
            case "<IndexValue28>": return GetValue( m_IndexFieldValues, 27, allowAllFields );
            case "<IndexValue29>": return GetValue( m_IndexFieldValues, 28, allowAllFields );
            case "<IndexValue30>": return GetValue( m_IndexFieldValues, 29, allowAllFields );
            case "<IndexValue31>": return GetValue( m_IndexFieldValues, 30, allowAllFields );
            case "<IndexValue32>": return GetValue( m_IndexFieldValues, 31, allowAllFields );
            case "<IndexValue33>": return GetValue( m_IndexFieldValues, 32, allowAllFields );
            case "<IndexValue34>": return GetValue( m_IndexFieldValues, 33, allowAllFields );
            case "<IndexValue35>": return GetValue( m_IndexFieldValues, 34, allowAllFields );
            case "<IndexValue36>": return GetValue( m_IndexFieldValues, 35, allowAllFields );
            case "<IndexValue37>": return GetValue( m_IndexFieldValues, 36, allowAllFields );
            // Field 38 asks for index 37.
            case "<IndexValue38>": return GetValue( m_IndexFieldValues, 37, allowAllFields );
            case "<IndexValue39>": return GetValue( m_IndexFieldValues, 38, allowAllFields );
            case "<IndexValue40>": return GetValue( m_IndexFieldValues, 39, allowAllFields );
            case "<IndexValue41>": return GetValue( m_IndexFieldValues, 40, allowAllFields );
            case "<IndexValue42>": return GetValue( m_IndexFieldValues, 41, allowAllFields );
            case "<IndexValue43>": return GetValue( m_IndexFieldValues, 42, allowAllFields );
            case "<IndexValue44>": return GetValue( m_IndexFieldValues, 43, allowAllFields );
            case "<IndexValue45>": return GetValue( m_IndexFieldValues, 44, allowAllFields );
            case "<IndexValue46>": return GetValue( m_IndexFieldValues, 45, allowAllFields );
            case "<IndexValue47>": return GetValue( m_IndexFieldValues, 46, allowAllFields );
            case "<IndexValue48>": return GetValue( m_IndexFieldValues, 47, allowAllFields );
            case "<IndexValue49>": return GetValue( m_IndexFieldValues, 48, allowAllFields );
            // Field 50 asks for index 49, the highest slot the option table offers; the list is
            // handed to GetValue as stored, whatever its length.
            case "<IndexValue50>": return GetValue( m_IndexFieldValues, 49, allowAllFields );
 
            // Returned exactly as it was passed into Evaluate.
            case "<OriginalFileName>": return m_OriginalFileName;
            
            // Plain decimal with no padding, the same {0} format the other counters use.
            case "<SequenceCounter[1]>": return string.Format( "{0}", m_SequenceNumber );
            // PadLeft pads with spaces, not zeros: 7 becomes a space followed by 7. Values that
            // are already two or more characters wide are left as they are.
            case "<SequenceCounter[2]>": return string.Format( "{0}", m_SequenceNumber ).PadLeft(2);
            case "<SequenceCounter[3]>": return string.Format( "{0}", m_SequenceNumber ).PadLeft(3);
            // Example: 42 padded to 4 gives two spaces followed by 42.
            case "<SequenceCounter[4]>": return string.Format( "{0}", m_SequenceNumber ).PadLeft(4);
            // Example: 42 padded to 5 gives three spaces followed by 42.
            case "<SequenceCounter[5]>": return string.Format( "{0}", m_SequenceNumber ).PadLeft(5);
            case "<SequenceCounter[6]>": return string.Format( "{0}", m_SequenceNumber ).PadLeft(6);
            case "<SequenceCounter[7]>": return string.Format( "{0}", m_SequenceNumber ).PadLeft(7);
            // Pads with spaces to a width of eight; a nine-digit number is not cut.
            case "<SequenceCounter[8]>": return string.Format( "{0}", m_SequenceNumber ).PadLeft(8);

            // The 0n tags use D formats, so they pad with zeros where the plain n tags pad with
            // spaces: 7 gives 07 here but a space followed by 7 for <SequenceCounter[2]>.
            case "<SequenceCounter[02]>": return string.Format( "{0:D2}", m_SequenceNumber );
            case "<SequenceCounter[03]>": return string.Format( "{0:D3}", m_SequenceNumber );
            case "<SequenceCounter[04]>": return string.Format( "{0:D4}", m_SequenceNumber );
            // Example: 42 with D5 gives 00042.
            case "<SequenceCounter[05]>": return string.Format( "{0:D5}", m_SequenceNumber );
            case "<SequenceCounter[06]>": return string.Format( "{0:D6}", m_SequenceNumber );
            case "<SequenceCounter[07]>": return string.Format( "{0:D7}", m_SequenceNumber );
            // The widest zero-padded form; larger values print in full.
            case "<SequenceCounter[08]>": return string.Format( "{0:D8}", m_SequenceNumber );
            // Suffix form for repeated names. The value 1 gives an empty string, and any other
            // value gives a space followed by the number in parentheses, so 2 gives " (2)" and 0
            // gives " (0)". The leading space is part of the returned text, so a template should
            // place this tag directly after the name without adding a space of its own.
            case "<SequenceCounter>": if( 1 != m_SequenceNumber ) { return string.Format( " ({0})", m_SequenceNumber ); } else { return string.Empty; }

            // Returned unchanged, whatever the caller passed.
            case "<FileTypeExtension>": return m_FileTypeExtension;

            // Reached for any tag with no case above, including a tag from the option table whose
            // spelling or letter case differs from its case here. The null result differs from the
            // empty string that <SequenceCounter> returns for the value 1.
            default:
               // Do NOT allow evaluation at this time
               return null; // Do NOT allow evaluation
            }
         }
      }
   }
