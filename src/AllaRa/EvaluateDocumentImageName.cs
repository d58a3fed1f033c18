/*
 * Turns document image naming templates into text built from batch and document values. A static
 * table, returned by Options, pairs the brace tokens a user can type or pick, such as {Batch
 * Name}, with angle-bracket tags. OptionValue then maps each tag to a string. Callers go through
 * the single Instance and call the ten-argument Evaluate, which copies its arguments into instance
 * fields and then runs the one-argument Evaluate(text); every OptionValue lookup reads those
 * fields. Because one object is shared, the fields keep the most recent call's values until the
 * next call replaces them.
 */
using System;
using System.Collections.Generic;
using GALRANIA.Common;

namespace AllaRa
{
    /// <summary>
    /// Supplies the naming-specific parts of EvaluateText: the label, the option table, the syntax
    /// kind and the tag-to-text mapping. Apart from the static table, all state lives in instance
    /// fields that Evaluate sets on each call. OptionValue results therefore depend on the last
    /// Evaluate arguments, or on the field initializers if Evaluate has not run yet.
    /// </summary>
    internal class EvaluateDocumentImageName : EvaluateText
    {
        /// <summary>
        /// Each entry passes six strings and, if it has a label, a trailing true. The first two
        /// strings hold a group and subgroup ("Batch", "Export Date"), the third a label, the
        /// fourth a brace token, the fifth an optional help text and the sixth the tag that
        /// OptionValue switches on. Entries with an empty label, such as {DD} or {IndexValue7},
        /// give short spellings that share a tag with a labelled entry, so {DD} and {Batch Export
        /// Date[DD]} yield the same text. Entries whose strings are all empty carry no token and no
        /// tag. A tag must match an OptionValue case label exactly, letter case included.
        /// </summary>
        static readonly EvaluateOption[] m_EvaluateOptions =
        {
            new EvaluateOption(string.Empty, string.Empty, "Clear", string.Empty, string.Empty, string.Empty, true),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty),
            new EvaluateOption(string.Empty, string.Empty, "\\ - Folder separator", @"\", string.Empty, string.Empty, true),
            new EvaluateOption(string.Empty, string.Empty, "My text here", "My text here", "This is an example. You can type in any text you want.", string.Empty,true),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty),
            new EvaluateOption(string.Empty, string.Empty, "User Name", "{User Name}", string.Empty, "<UserName>", true),
            new EvaluateOption(string.Empty, string.Empty, "Station ID", "{Station ID}", string.Empty, "<StationID>", true),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty),
            new EvaluateOption("Batch", string.Empty, "Name", "{Batch Name}", string.Empty, "<BatchName>", true),
            new EvaluateOption("Batch", "Export Date", "System Format", "{Batch Export Date[System Format]}", string.Empty, "<BatchDate>", true),
            new EvaluateOption("Batch", "Export Date", "DDMMYYYY - Date", "{Batch Export Date[DDMMYYYY]}", string.Empty, "<BatchDDMMYYYY>", true),
            new EvaluateOption("Batch", "Export Date", "MMDDYYYY - Date", "{Batch Export Date[MMDDYYYY]}", string.Empty, "<BatchMMDDYYYY>", true),
            new EvaluateOption("Batch", "Export Date", "YYYYMMDD - Date", "{Batch Export Date[YYYYMMDD]}", string.Empty, "<BatchYYYYMMDD>", true),
            new EvaluateOption("Batch", "Export Date", "JJJ - Julian day of year (001 - 365/366)", "{Batch Export Date[JJJ]}", string.Empty, "<BatchJJJ>", true),
            new EvaluateOption("Batch", "Export Date", "YYJJJ - Julian date", "{Batch Export Date[YYJJJ]}", string.Empty, "<BatchYYJJJ>", true),
            new EvaluateOption("Batch", "Export Date", "DD - Day of month (01 - 28/29/30/31)", "{Batch Export Date[DD]}", string.Empty, "<BatchDD>", true),
            new EvaluateOption("Batch", "Export Date", "DDD - Day of week (Mon - Sun)", "{Batch Export Date[DDD]}", string.Empty, "<BatchDDD>", true),
            new EvaluateOption("Batch", "Export Date", "MM - Month (01 - 12)", "{Batch Export Date[MM]}", string.Empty, "<BatchMM>", true),
            new EvaluateOption("Batch", "Export Date", "MMM - Month (Jan - Dec)", "{Batch Export Date[MMM]}", string.Empty, "<BatchMMM>", true),
            new EvaluateOption("Batch", "Export Date", "YY - Year (short)", "{Batch Export Date[YY]}", string.Empty, "<BatchYY>", true),
            new EvaluateOption("Batch", "Export Date", "YYYY- Year (full)", "{Batch Export Date[YYYY]}", string.Empty, "<BatchYYYY>", true),
            new EvaluateOption("Batch", "Export Time", "System Format", "{Batch Export Time[System Format]}", string.Empty, "<BatchTime>", true),
            new EvaluateOption("Batch", "Export Time", "HHmmss - Time (24-hour format)", "{Batch Export Time[HHmmss]}", string.Empty, "<BatchHHmmss>", true),
            new EvaluateOption("Batch", "Export Time", "hhmmsstt - Time (12-hour format)", "{Batch Export Time[hhmmsstt]}", string.Empty, "<Batchhhmmsstt>", true),
            new EvaluateOption("Batch", "Export Time", "HH - Hour (24-hour format)", "{Batch Export Time[HH]}", string.Empty, "<BatchHH>", true),
            new EvaluateOption("Batch", "Export Time", "hh - Hour (12-hour format)", "{Batch Export Time[hh]}", string.Empty, "<Batchhh>", true),
            new EvaluateOption("Batch", "Export Time", "mm - Minute", "{Batch Export Time[mm]}", string.Empty, "<Batchmm>", true),
            new EvaluateOption("Batch", "Export Time", "ss - Second", "{Batch Export Time[ss]}", string.Empty, "<Batchss>", true),
            new EvaluateOption("Batch", "Export Time", "tt - AM/PM", "{Batch Export Time[tt]}", string.Empty, "<Batchtt>", true),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{DDMMYYYY}", string.Empty, "<BatchDDMMYYYY>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{MMDDYYYY}", string.Empty, "<BatchMMDDYYYY>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{YYYYMMDD}", string.Empty, "<BatchYYYYMMDD>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{JJJ}", string.Empty, "<BatchJJJ>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{YYJJJ}", string.Empty, "<BatchYYJJJ>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{DD}", string.Empty, "<BatchDD>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{DDD}", string.Empty, "<BatchDDD>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{MM}", string.Empty, "<BatchMM>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{MMM}", string.Empty, "<BatchMMM>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{YY}", string.Empty, "<BatchYY>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{YYYY}", string.Empty, "<BatchYYYY>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{HHmmss}", string.Empty, "<BatchHHmmss>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{hhmmsstt}", string.Empty, "<Batchhhmmsstt>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{HH}", string.Empty, "<BatchHH>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{hh}", string.Empty, "<Batchhh>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{mm}", string.Empty, "<Batchmm>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{ss}", string.Empty, "<Batchss>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{tt}", string.Empty, "<Batchtt>"),
            new EvaluateOption("Document", string.Empty, "Number", "{Document Number}", string.Empty, "<DocNumber>", true),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{Document Number}", string.Empty, "<DocNumberWithZero[1]>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{Document Number With Zeros[1]}", string.Empty, "<DocNumber>"),
            new EvaluateOption("Document", "Number With Leading Zeros", "2 Digits", "{Document Number With Zeros[2]}", string.Empty, "<DocNumberWithZero[2]>", true),
            new EvaluateOption("Document", "Number With Leading Zeros", "3 Digits", "{Document Number With Zeros[3]}", string.Empty, "<DocNumberWithZero[3]>", true),
            new EvaluateOption("Document", "Number With Leading Zeros", "4 Digits", "{Document Number With Zeros[4]}", string.Empty, "<DocNumberWithZero[4]>", true),
            new EvaluateOption("Document", "Number With Leading Zeros", "5 Digits", "{Document Number With Zeros[5]}", string.Empty, "<DocNumberWithZero[5]>", true),
            new EvaluateOption("Document", "Number With Leading Zeros", "6 Digits", "{Document Number With Zeros[6]}", string.Empty, "<DocNumberWithZero[6]>", true),
            new EvaluateOption("Document", "Number With Leading Zeros", "7 Digits", "{Document Number With Zeros[7]}", string.Empty, "<DocNumberWithZero[7]>", true),
            new EvaluateOption("Document", "Number With Leading Zeros", "8 Digits", "{Document Number With Zeros[8]}", string.Empty, "<DocNumberWithZero[8]>", true),
            new EvaluateOption("Document", string.Empty, "Page Count", "{Document Page Count}", string.Empty, "<DocImageCount>", true),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{Document Page Count}", string.Empty, "<DocImageCountWithZero[1]>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{Document Page Count With Zeros[1]}", string.Empty, "<DocImageCount>"),
            new EvaluateOption("Document", "Page Count With Leading Zeros", "2 Digits", "{Document Page Count With Zeros[2]}", string.Empty, "<DocImageCountWithZero[2]>", true),
            new EvaluateOption("Document", "Page Count With Leading Zeros", "3 Digits", "{Document Page Count With Zeros[3]}", string.Empty, "<DocImageCountWithZero[3]>", true),
            new EvaluateOption("Document", "Page Count With Leading Zeros", "4 Digits", "{Document Page Count With Zeros[4]}", string.Empty, "<DocImageCountWithZero[4]>", true),
            new EvaluateOption("Document", "Page Count With Leading Zeros", "5 Digits", "{Document Page Count With Zeros[5]}", string.Empty, "<DocImageCountWithZero[5]>", true),
            new EvaluateOption("Document", "Page Count With Leading Zeros", "6 Digits", "{Document Page Count With Zeros[6]}", string.Empty, "<DocImageCountWithZero[6]>", true),
            new EvaluateOption("Document", "Page Count With Leading Zeros", "7 Digits", "{Document Page Count With Zeros[7]}", string.Empty, "<DocImageCountWithZero[7]>", true),
            new EvaluateOption("Document", "Page Count With Leading Zeros", "8 Digits", "{Document Page Count With Zeros[8]}", string.Empty, "<DocImageCountWithZero[8]>", true),
            new EvaluateOption("Document", "Export Date", "System Format", "{Document Export Date[System Format]}", string.Empty, "<DocDate>", true),
            new EvaluateOption("Document", "Export Date", "DDMMYYYY - Date", "{Document Export Date[DDMMYYYY]}", string.Empty, "<DocDDMMYYYY>", true),
            new EvaluateOption("Document", "Export Date", "MMDDYYYY - Date", "{Document Export Date[MMDDYYYY]}", string.Empty, "<DocMMDDYYYY>", true),
            new EvaluateOption("Document", "Export Date", "YYYYMMDD - Date", "{Document Export Date[YYYYMMDD]}", string.Empty, "<DocYYYYMMDD>", true),
            new EvaluateOption("Document", "Export Date", "JJJ - Julian day of year (001 - 365/366)", "{Document Export Date[JJJ]}", string.Empty, "<DocJJJ>", true),
            new EvaluateOption("Document", "Export Date", "YYJJJ - Julian date", "{Document Export Date[YYJJJ]}", string.Empty, "<DocYYJJJ>", true),
            new EvaluateOption("Document", "Export Date", "DD - Day of month (01 - 28/29/30/31)", "{Document Export Date[DD]}", string.Empty, "<DocDD>", true),
            new EvaluateOption("Document", "Export Date", "DDD - Day of week (Mon - Sun)", "{Document Export Date[DDD]}", string.Empty, "<DocDDD>", true),
            new EvaluateOption("Document", "Export Date", "MM - Month (01 - 12)", "{Document Export Date[MM]}", string.Empty, "<DocMM>", true),
            new EvaluateOption("Document", "Export Date", "MMM - Month (Jan - Dec)", "{Document Export Date[MMM]}", string.Empty, "<DocMMM>", true),
            new EvaluateOption("Document", "Export Date", "YY - Year (short)", "{Document Export Date[YY]}", string.Empty, "<DocYY>", true),
            new EvaluateOption("Document", "Export Date", "YYYY - Year (full)", "{Document Export Date[YYYY]}", string.Empty, "<DocYYYY>", true),
            new EvaluateOption("Document", "Export Time", "System Format", "{Document Export Time[System Format]}", string.Empty, "<DocTime>", true),
            new EvaluateOption("Document", "Export Time", "HHmmss - Time (24-hour format)", "{Document Export Time[HHmmss]}", string.Empty, "<DocHHmmss>", true),
            new EvaluateOption("Document", "Export Time", "hhmmsstt - Time (12-hour format)", "{Document Export Time[hhmmsstt]}", string.Empty, "<Dochhmmsstt>", true),
            new EvaluateOption("Document", "Export Time", "HH - Hour (24-hour format)", "{Document Export Time[HH]}", string.Empty, "<DocHH>", true),
            new EvaluateOption("Document", "Export Time", "hh - Hour (12-hour format)", "{Document Export Time[hh]}", string.Empty, "<Dochh>", true),
            new EvaluateOption("Document", "Export Time", "mm - Minute", "{Document Export Time[mm]}", string.Empty, "<Docmm>", true),
            new EvaluateOption("Document", "Export Time", "ss - Second", "{Document Export Time[ss]}", string.Empty, "<Docss>", true),
            new EvaluateOption("Document", "Export Time", "tt - AM/PM", "{Document Export Time[tt]}", string.Empty, "<Doctt>", true),
            new EvaluateOption("Document", "Index Values", "Field 1", "{Document Index Value[1]}", string.Empty, "<IndexValue1>", true),
            new EvaluateOption("Document", "Index Values", "Field 2", "{Document Index Value[2]}", string.Empty, "<IndexValue2>", true),
            new EvaluateOption("Document", "Index Values", "Field 3", "{Document Index Value[3]}", string.Empty, "<IndexValue3>", true),
            new EvaluateOption("Document", "Index Values", "Field 4", "{Document Index Value[4]}", string.Empty, "<IndexValue4>", true),
            new EvaluateOption("Document", "Index Values", "Field 5", "{Document Index Value[5]}", string.Empty, "<IndexValue5>", true),
            new EvaluateOption("Document", "Index Values", "Field 6", "{Document Index Value[6]}", string.Empty, "<IndexValue6>", true),
            new EvaluateOption("Document", "Index Values", "Field 7", "{Document Index Value[7]}", string.Empty, "<IndexValue7>", true),
            new EvaluateOption("Document", "Index Values", "Field 8", "{Document Index Value[8]}", string.Empty, "<IndexValue8>", true),
            new EvaluateOption("Document", "Index Values", "Field 9", "{Document Index Value[9]}", string.Empty, "<IndexValue9>", true),
            new EvaluateOption("Document", "Index Values", "Field 10", "{Document Index Value[10]}", string.Empty, "<IndexValue10>", true),
            new EvaluateOption("Document", "Index Values", "Field 11", "{Document Index Value[11]}", string.Empty, "<IndexValue11>", true),
            new EvaluateOption("Document", "Index Values", "Field 12", "{Document Index Value[12]}", string.Empty, "<IndexValue12>", true),
            new EvaluateOption("Document", "Index Values", "Field 13", "{Document Index Value[13]}", string.Empty, "<IndexValue13>", true),
            new EvaluateOption("Document", "Index Values", "Field 14", "{Document Index Value[14]}", string.Empty, "<IndexValue14>", true),
            new EvaluateOption("Document", "Index Values", "Field 15", "{Document Index Value[15]}", string.Empty, "<IndexValue15>", true),
            new EvaluateOption("Document", "Index Values", "Field 16", "{Document Index Value[16]}", string.Empty, "<IndexValue16>", true),
            new EvaluateOption("Document", "Index Values", "Field 17", "{Document Index Value[17]}", string.Empty, "<IndexValue17>", true),
            new EvaluateOption("Document", "Index Values", "Field 18", "{Document Index Value[18]}", string.Empty, "<IndexValue18>", true),
            new EvaluateOption("Document", "Index Values", "Field 19", "{Document Index Value[19]}", string.Empty, "<IndexValue19>", true),
            new EvaluateOption("Document", "Index Values", "Field 20", "{Document Index Value[20]}", string.Empty, "<IndexValue20>", true),
            new EvaluateOption("Document", "Index Values", "Field 21", "{Document Index Value[21]}", string.Empty, "<IndexValue21>", true),
            new EvaluateOption("Document", "Index Values", "Field 22", "{Document Index Value[22]}", string.Empty, "<IndexValue22>", true),
            new EvaluateOption("Document", "Index Values", "Field 23", "{Document Index Value[23]}", string.Empty, "<IndexValue23>", true),
            new EvaluateOption("Document", "Index Values", "Field 24", "{Document Index Value[24]}", string.Empty, "<IndexValue24>", true),
            new EvaluateOption("Document", "Index Values", "Field 25", "{Document Index Value[25]}", string.Empty, "<IndexValue25>", true),
            new EvaluateOption("Document", "Index Values", "Field 26", "{Document Index Value[26]}", string.Empty, "<IndexValue26>", true),
            new EvaluateOption("Document", "Index Values", "Field 27", "{Document Index Value[27]}", string.Empty, "<IndexValue27>", true),
            new EvaluateOption("Document", "Index Values", "Field 28", "{Document Index Value[28]}", string.Empty, "<IndexValue28>", true),
            new EvaluateOption("Document", "Index Values", "Field 29", "{Document Index Value[29]}", string.Empty, "<IndexValue29>", true),
            new EvaluateOption("Document", "Index Values", "Field 30", "{Document Index Value[30]}", string.Empty, "<IndexValue30>", true),
            new EvaluateOption("Document", "Index Values", "Field 31", "{Document Index Value[31]}", string.Empty, "<IndexValue31>", true),
            new EvaluateOption("Document", "Index Values", "Field 32", "{Document Index Value[32]}", string.Empty, "<IndexValue32>", true),
            new EvaluateOption("Document", "Index Values", "Field 33", "{Document Index Value[33]}", string.Empty, "<IndexValue33>", true),
            new EvaluateOption("Document", "Index Values", "Field 34", "{Document Index Value[34]}", string.Empty, "<IndexValue34>", true),
            new EvaluateOption("Document", "Index Values", "Field 35", "{Document Index Value[35]}", string.Empty, "<IndexValue35>", true),
            new EvaluateOption("Document", "Index Values", "Field 36", "{Document Index Value[36]}", string.Empty, "<IndexValue36>", true),
            new EvaluateOption("Document", "Index Values", "Field 37", "{Document Index Value[37]}", string.Empty, "<IndexValue37>", true),
            new EvaluateOption("Document", "Index Values", "Field 38", "{Document Index Value[38]}", string.Empty, "<IndexValue38>", true),
            new EvaluateOption("Document", "Index Values", "Field 39", "{Document Index Value[39]}", string.Empty, "<IndexValue39>", true),
            new EvaluateOption("Document", "Index Values", "Field 40", "{Document Index Value[40]}", string.Empty, "<IndexValue40>", true),
            new EvaluateOption("Document", "Index Values", "Field 41", "{Document Index Value[41]}", string.Empty, "<IndexValue41>", true),
            new EvaluateOption("Document", "Index Values", "Field 42", "{Document Index Value[42]}", string.Empty, "<IndexValue42>", true),
            new EvaluateOption("Document", "Index Values", "Field 43", "{Document Index Value[43]}", string.Empty, "<IndexValue43>", true),
            new EvaluateOption("Document", "Index Values", "Field 44", "{Document Index Value[44]}", string.Empty, "<IndexValue44>", true),
            new EvaluateOption("Document", "Index Values", "Field 45", "{Document Index Value[45]}", string.Empty, "<IndexValue45>", true),
            new EvaluateOption("Document", "Index Values", "Field 46", "{Document Index Value[46]}", string.Empty, "<IndexValue46>", true),
            new EvaluateOption("Document", "Index Values", "Field 47", "{Document Index Value[47]}", string.Empty, "<IndexValue47>", true),
            new EvaluateOption("Document", "Index Values", "Field 48", "{Document Index Value[48]}", string.Empty, "<IndexValue48>", true),
            new EvaluateOption("Document", "Index Values", "Field 49", "{Document Index Value[49]}", string.Empty, "<IndexValue49>", true),
            new EvaluateOption("Document", "Index Values", "Field 50", "{Document Index Value[50]}", string.Empty, "<IndexValue50>", true),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue1}", string.Empty, "<IndexValue1>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue2}", string.Empty, "<IndexValue2>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue3}", string.Empty, "<IndexValue3>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue4}", string.Empty, "<IndexValue4>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue5}", string.Empty, "<IndexValue5>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue6}", string.Empty, "<IndexValue6>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue7}", string.Empty, "<IndexValue7>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue8}", string.Empty, "<IndexValue8>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue9}", string.Empty, "<IndexValue9>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue10}", string.Empty, "<IndexValue10>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue11}", string.Empty, "<IndexValue11>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue12}", string.Empty, "<IndexValue12>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue13}", string.Empty, "<IndexValue13>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue14}", string.Empty, "<IndexValue14>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue15}", string.Empty, "<IndexValue15>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue16}", string.Empty, "<IndexValue16>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue17}", string.Empty, "<IndexValue17>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue18}", string.Empty, "<IndexValue18>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue19}", string.Empty, "<IndexValue19>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue20}", string.Empty, "<IndexValue20>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue21}", string.Empty, "<IndexValue21>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue22}", string.Empty, "<IndexValue22>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue23}", string.Empty, "<IndexValue23>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue24}", string.Empty, "<IndexValue24>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue25}", string.Empty, "<IndexValue25>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue26}", string.Empty, "<IndexValue26>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue27}", string.Empty, "<IndexValue27>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue28}", string.Empty, "<IndexValue28>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue29}", string.Empty, "<IndexValue29>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue30}", string.Empty, "<IndexValue30>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue31}", string.Empty, "<IndexValue31>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue32}", string.Empty, "<IndexValue32>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue33}", string.Empty, "<IndexValue33>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue34}", string.Empty, "<IndexValue34>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue35}", string.Empty, "<IndexValue35>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue36}", string.Empty, "<IndexValue36>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue37}", string.Empty, "<IndexValue37>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue38}", string.Empty, "<IndexValue38>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue39}", string.Empty, "<IndexValue39>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue40}", string.Empty, "<IndexValue40>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue41}", string.Empty, "<IndexValue41>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue42}", string.Empty, "<IndexValue42>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue43}", string.Empty, "<IndexValue43>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue44}", string.Empty, "<IndexValue44>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue45}", string.Empty, "<IndexValue45>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue46}", string.Empty, "<IndexValue46>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue47}", string.Empty, "<IndexValue47>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue48}", string.Empty, "<IndexValue48>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue49}", string.Empty, "<IndexValue49>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue50}", string.Empty, "<IndexValue50>"),
            new EvaluateOption(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty),
            new EvaluateOption(string.Empty, string.Empty, "Original File Name", "{Original File Name}", "The name of the original image file, before import by FolderScan.\r\nFolderScan allows for the import of image files from a folder.", "<OriginalFileName>", true),
            new EvaluateOption("Sequence Number", string.Empty, "1,2,3...", "{Sequence Number[1]}", string.Empty, "<SequenceCounter[1]>", true),
            new EvaluateOption("Sequence Number", "With Leading Spaces", "2 digits", "{Sequence Number[2]}", string.Empty, "<SequenceCounter[2]>", true),
            new EvaluateOption("Sequence Number", "With Leading Spaces", "3 digits", "{Sequence Number[3]}", string.Empty, "<SequenceCounter[3]>", true),
            new EvaluateOption("Sequence Number", "With Leading Spaces", "4 digits", "{Sequence Number[4]}", string.Empty, "<SequenceCounter[4]>", true),
            new EvaluateOption("Sequence Number", "With Leading Spaces", "5 digits", "{Sequence Number[5]}", string.Empty, "<SequenceCounter[5]>", true),
            new EvaluateOption("Sequence Number", "With Leading Spaces", "6 digits", "{Sequence Number[6]}", string.Empty, "<SequenceCounter[6]>", true),
            new EvaluateOption("Sequence Number", "With Leading Spaces", "7 digits", "{Sequence Number[7]}", string.Empty, "<SequenceCounter[7]>", true),
            new EvaluateOption("Sequence Number", "With Leading Spaces", "8 digits", "{Sequence Number[8]}", string.Empty, "<SequenceCounter[8]>", true),
            new EvaluateOption("Sequence Number", "With Leading Zeros", "2 digits", "{Sequence Number[02]}", string.Empty, "<SequenceCounter[02]>", true),
            new EvaluateOption("Sequence Number", "With Leading Zeros", "3 digits", "{Sequence Number[03]}", string.Empty, "<SequenceCounter[03]>", true),
            new EvaluateOption("Sequence Number", "With Leading Zeros", "4 digits", "{Sequence Number[04]}", string.Empty, "<SequenceCounter[04]>", true),
            new EvaluateOption("Sequence Number", "With Leading Zeros", "5 digits", "{Sequence Number[05]}", string.Empty, "<SequenceCounter[05]>", true),
            new EvaluateOption("Sequence Number", "With Leading Zeros", "6 digits", "{Sequence Number[06]}", string.Empty, "<SequenceCounter[06]>", true),
            new EvaluateOption("Sequence Number", "With Leading Zeros", "7 digits", "{Sequence Number[07]}", string.Empty, "<SequenceCounter[07]>", true),
            new EvaluateOption("Sequence Number", "With Leading Zeros", "8 digits", "{Sequence Number[08]}", string.Empty, "<SequenceCounter[08]>", true),
            new EvaluateOption("Sequence Number", string.Empty, ", (2), (3)...", "{Sequence Number}", "Empty when the file name does not exist.\r\nIt is incremented when the file name already exists.",
                "<SequenceCounter>", true),
            new EvaluateOption(string.Empty, string.Empty, "File Type Extension", "{File Type Extension}", string.Empty, "<FileTypeExtension>", true)
        };
        /// <summary>
        /// Backing field for Instance. It is null until Instance is first read and is then the one
        /// object shared by all callers.
        /// </summary>
        static EvaluateDocumentImageName m_Instance;
        /// <summary>
        /// Batch name for &lt;BatchName&gt;. It is empty until Evaluate stores the caller's value
        /// exactly as passed.
        /// </summary>
        string m_BatchName = string.Empty;
        /// <summary>
        /// Set to the clock time when the shared instance is built. Any batch date or time tag
        /// resolved before the first Evaluate call therefore reports construction time; Evaluate
        /// overwrites it.
        /// </summary>
        DateTime m_BatchExportTime = DateTime.Now;
        /// <summary>
        /// Document number for the &lt;DocNumber...&gt; tags. It is 0 before the first Evaluate,
        /// which the three-digit tag would print as 000.
        /// </summary>
        int m_DocumentNumber;
        /// <summary>
        /// Page count for the &lt;DocImageCount...&gt; tags, formatted exactly like the document
        /// number.
        /// </summary>
        int m_DocumentPageCount;
        /// <summary>
        /// Source of every &lt;Doc...&gt; date and time tag, with the same construction-time
        /// default as the batch time.
        /// </summary>
        DateTime m_DocumentExportTime = DateTime.Now;
        /// <summary>
        /// Index values, read by position through GetValue. The field starts as an empty list, and
        /// Evaluate replaces it with the caller's list object itself, not a copy. Later changes the
        /// caller makes to that list therefore show up in lookups.
        /// </summary>
        List<string> m_IndexFieldValues = new List<string>();
        /// <summary>
        /// Returned unchanged for &lt;OriginalFileName&gt;.
        /// </summary>
        string m_OriginalFileName = string.Empty;
        /// <summary>
        /// Counter behind all &lt;SequenceCounter...&gt; tags. For the bare tag, the value 1 is
        /// special and yields empty text.
        /// </summary>
        int m_SequenceNumber;
        /// <summary>
        /// Returned unchanged for &lt;FileTypeExtension&gt;. The table lists {File Type Extension}
        /// as its own token, so a template places it wherever it is written, or leaves it out.
        /// </summary>
        string m_FileTypeExtension = string.Empty;

        /// <summary>
        /// Fixed label this evaluator reports through the EvaluateText override.
        /// </summary>
        internal override string Label()
        {
            return "Document Image Name";
        }

        /// <summary>
        /// Returns the static table itself, the same array object on every call. A change a caller
        /// makes to its elements is seen by every later caller.
        /// </summary>
        internal override EvaluateOption[] Options()
        {
            return m_EvaluateOptions;
        }

        /// <summary>
        /// Reports Syntax.UnixPath as the syntax kind for text this evaluator handles.
        /// </summary>
        internal override Syntax SyntaxCheck()
        {
            return Syntax.UnixPath;
        }

        /// <summary>
        /// Entry point for callers. Every read returns the same object, so all callers share the
        /// fields that Evaluate fills.
        /// </summary>
        internal static EvaluateDocumentImageName Instance
        {
            // The ?? creates the object on the first read and stores it; later reads return the
            // stored one.
            get { return m_Instance ?? (m_Instance = new EvaluateDocumentImageName()); }
        }

        /// <summary>
        /// Per-document entry point. It stores every value the tags can need, then evaluates the
        /// template text and returns that result. Every field is overwritten on each call, so
        /// nothing carries over from a previous document's values.
        /// </summary>
        internal string Evaluate(string text, string batchName, DateTime batchExportTime, int documentNumber, int documentPageCount, DateTime documentExportTime, List<string> indexFieldValues, string originalFileName, int sequenceNumber, string fileTypeExtension)
        {
            // All nine assignments come before the one-argument Evaluate at the end, because tag
            // lookups made while it runs read these fields. Moving that call up would resolve tags
            // with the previous document's values.
            m_BatchName = batchName;
            // Batch time and document time are kept apart, so a template can combine them, for
            // example the batch date with the document time.
            m_BatchExportTime = batchExportTime;
            m_DocumentNumber = documentNumber;
            m_DocumentPageCount = documentPageCount;
            m_DocumentExportTime = documentExportTime;
            // Stores the reference as given, with no null check. Whatever is passed reaches
            // GetValue as is.
            m_IndexFieldValues = indexFieldValues;
            m_OriginalFileName = originalFileName;
            // Stored once per call. This class never increments it, so each distinct counter value
            // comes from the caller.
            m_SequenceNumber = sequenceNumber;
            m_FileTypeExtension = fileTypeExtension;
            // Resolves to the one-argument Evaluate overload rather than recursing, since this
            // method's signature needs ten arguments.
            return Evaluate(text);
        }

        /// <summary>
        /// Maps one tag to its text using the fields set by Evaluate. The date, time and number
        /// cases always build a fresh non-null string. Name, file name, extension and index cases
        /// return whatever was stored or what Utilities or GetValue return. An unlisted tag returns
        /// null, which keeps "no such tag" apart from a value that is legitimately empty, such as
        /// the bare sequence counter at 1. allowAllFields is used only by the index value tags,
        /// which hand it to GetValue.
        /// </summary>
        internal override string OptionValue(string tag, bool allowAllFields)
        {
            // A C# string switch compares ordinally and case-sensitively, so <BatchHH> and
            // <Batchhh> are distinct tags. A tag differing only in letter case from a listed one
            // falls through to default.
            switch (tag)
            {
                // Read from Utilities on each lookup rather than stored, so these two tags do not
                // depend on Evaluate arguments.
                case "<UserName>":
                    return Utilities.UserName;
                case "<StationID>":
                    return Utilities.ComputerName;
                // Returned exactly as passed to Evaluate, with no trimming or escaping.
                case "<BatchName>":
                    return m_BatchName;
                // ToShortDateString follows the current culture's short date pattern. Its length
                // and separator characters therefore vary by machine, unlike the fixed-pattern
                // tags below.
                case "<BatchDate>":
                    return m_BatchExportTime.ToShortDateString();
                // Custom patterns give fixed-width digits: day 5 of month 3 starts as 0503,
                // followed by the four-digit year. The whole value is eight digits for four-digit
                // years.
                case "<BatchDDMMYYYY>":
                    return m_BatchExportTime.ToString("ddMMyyyy");
                case "<BatchMMDDYYYY>":
                    return m_BatchExportTime.ToString("MMddyyyy");
                // With the year first, these strings sort in time order as plain text, unlike the
                // two day-first and month-first forms above.
                case "<BatchYYYYMMDD>":
                    return m_BatchExportTime.ToString("yyyyMMdd");
                // Day of year runs from 1 to 366 and is zero-padded to three digits: day 45 gives
                // 045, and day 366 in a leap year gives 366.
                case "<BatchJJJ>":
                    return string.Format("{0:D3}", m_BatchExportTime.DayOfYear);
                // Format item {1} comes first, so the two-digit year precedes the day even though
                // the arguments are passed day first. Year % 100 drops the century: a year ending
                // in 07 on day 45 gives 07 then 045, so 07045. A year ending in 00 gives 00.
                case "<BatchYYJJJ>":
                    return string.Format("{1:D2}{0:D3}", m_BatchExportTime.DayOfYear, m_BatchExportTime.Year % 100);
                // dd is the day of month with a leading zero, from 01 to 31.
                case "<BatchDD>":
                    return m_BatchExportTime.ToString("dd");
                // ddd gives the current culture's abbreviated day name, so the text depends on the
                // machine's language settings.
                case "<BatchDDD>":
                    return m_BatchExportTime.ToString("ddd");
                case "<BatchMM>":
                    return m_BatchExportTime.ToString("MM");
                // MMM is the abbreviated month name in the current culture, so it is letters, not
                // digits, and differs between cultures.
                case "<BatchMMM>":
                    return m_BatchExportTime.ToString("MMM");
                // yy is the last two digits of the year, matching the Year % 100 value padded to
                // two digits in <BatchYYJJJ>.
                case "<BatchYY>":
                    return m_BatchExportTime.ToString("yy");
                // yyyy gives at least four digits, zero-padded for years below 1000.
                case "<BatchYYYY>":
                    return m_BatchExportTime.ToString("yyyy");
                // Uses the current culture's long time pattern. Depending on settings, it may
                // include separators and an AM/PM designator.
                case "<BatchTime>":
                    return m_BatchExportTime.ToLongTimeString();
                // 24-hour clock in six digits: 14:07:09 gives 140709.
                case "<BatchHHmmss>":
                    return m_BatchExportTime.ToString("HHmmss");
                // 12-hour clock followed by the culture's AM/PM designator: 14:07:09 gives
                // 020709PM where the designator is PM. In a culture with an empty designator, tt
                // adds nothing.
                case "<Batchhhmmsstt>":
                    return m_BatchExportTime.ToString("hhmmsstt");
                // HH runs from 00 to 23, while the hh case below runs from 01 to 12, so 14 o'clock
                // gives 14 here and 02 there.
                case "<BatchHH>":
                    return m_BatchExportTime.ToString("HH");
                // Midnight and noon both give 12 with hh, so a template needs tt alongside it to
                // tell them apart.
                case "<Batchhh>":
                    return m_BatchExportTime.ToString("hh");
                // mm here means minutes; months use MM above. Pattern letters are case-sensitive,
                // just like the tags.
                case "<Batchmm>":
                    return m_BatchExportTime.ToString("mm");
                case "<Batchss>":
                    return m_BatchExportTime.ToString("ss");
                // tt is the full AM/PM designator of the current culture, which can be empty.
                case "<Batchtt>":
                    return m_BatchExportTime.ToString("tt");
                // Plain decimal form with no padding: 7 gives 7.
                case "<DocNumber>":
                    return string.Format("{0}", m_DocumentNumber);
                // Same output as <DocNumber>. The table maps {Document Number} to both this tag
                // and <DocNumber>, and {Document Number With Zeros[1]} to <DocNumber>, so
                // whichever mapping applies, the text is identical.
                case "<DocNumberWithZero[1]>":
                    return string.Format("{0}", m_DocumentNumber);
                // D2 pads with zeros to at least two digits and never truncates: 7 gives 07, 123
                // stays 123, and -7 gives -07.
                case "<DocNumberWithZero[2]>":
                    return string.Format("{0:D2}", m_DocumentNumber);
                case "<DocNumberWithZero[3]>":
                    return string.Format("{0:D3}", m_DocumentNumber);
                case "<DocNumberWithZero[4]>":
                    return string.Format("{0:D4}", m_DocumentNumber);
                case "<DocNumberWithZero[5]>":
                    return string.Format("{0:D5}", m_DocumentNumber);
                case "<DocNumberWithZero[6]>":
                    return string.Format("{0:D6}", m_DocumentNumber);
                case "<DocNumberWithZero[7]>":
                    return string.Format("{0:D7}", m_DocumentNumber);
                // D8 is the widest padding offered: 42 gives 00000042.
                case "<DocNumberWithZero[8]>":
                    return string.Format("{0:D8}", m_DocumentNumber);
                // Page count tags mirror the document number tags with the same formats, reading
                // m_DocumentPageCount instead. The table likewise maps {Document Page Count} to
                // both this tag and <DocImageCountWithZero[1]>.
                case "<DocImageCount>":
                    return string.Format("{0}", m_DocumentPageCount);
                // Same unpadded text as <DocImageCount>.
                case "<DocImageCountWithZero[1]>":
                    return string.Format("{0}", m_DocumentPageCount);
                case "<DocImageCountWithZero[2]>":
                    return string.Format("{0:D2}", m_DocumentPageCount);
                case "<DocImageCountWithZero[3]>":
                    return string.Format("{0:D3}", m_DocumentPageCount);
                case "<DocImageCountWithZero[4]>":
                    return string.Format("{0:D4}", m_DocumentPageCount);
                case "<DocImageCountWithZero[5]>":
                    return string.Format("{0:D5}", m_DocumentPageCount);
                case "<DocImageCountWithZero[6]>":
                    return string.Format("{0:D6}", m_DocumentPageCount);
                case "<DocImageCountWithZero[7]>":
                    return string.Format("{0:D7}", m_DocumentPageCount);
                case "<DocImageCountWithZero[8]>":
                    return string.Format("{0:D8}", m_DocumentPageCount);
                // The <Doc...> date and time cases repeat the <Batch...> ones using
                // m_DocumentExportTime. Both groups must be changed together to keep their formats
                // in step.
                case "<DocDate>":
                    return m_DocumentExportTime.ToShortDateString();
                // Same fixed eight-digit layout as <BatchDDMMYYYY>, taken from the document time
                // instead.
                case "<DocDDMMYYYY>":
                    return m_DocumentExportTime.ToString("ddMMyyyy");
                case "<DocMMDDYYYY>":
                    return m_DocumentExportTime.ToString("MMddyyyy");
                case "<DocYYYYMMDD>":
                    return m_DocumentExportTime.ToString("yyyyMMdd");
                case "<DocJJJ>":
                    return string.Format("{0:D3}", m_DocumentExportTime.DayOfYear);
                // Same two-digit-year-then-day layout as <BatchYYJJJ>, including the swapped
                // format item order.
                case "<DocYYJJJ>":
                    return string.Format("{1:D2}{0:D3}", m_DocumentExportTime.DayOfYear, m_DocumentExportTime.Year % 100);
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
                // Culture-dependent in the same way as <BatchTime>.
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
                // Index tags are one-based and GetValue positions are zero-based: <IndexValue1>
                // reads position 0 and <IndexValue50> reads position 49. allowAllFields is
                // forwarded unchanged.
                case "<IndexValue1>":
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
                // Highest index tag. The table offers tokens for fields 1 to 50 only, so this
                // switch never asks GetValue for a position past 49.
                case "<IndexValue50>":
                    return GetValue(m_IndexFieldValues, 49, allowAllFields);
                // Returned as passed to Evaluate.
                case "<OriginalFileName>":
                    return m_OriginalFileName;
                // Unpadded counter: 7 gives 7.
                case "<SequenceCounter[1]>":
                    return string.Format("{0}", m_SequenceNumber);
                // Tags [2] to [8] pad with leading spaces to the given width: 7 at width 3 gives
                // two spaces then 7. Values already that wide are left as they are, since PadLeft
                // never truncates.
                case "<SequenceCounter[2]>":
                    return $"{m_SequenceNumber}".PadLeft(2);
                case "<SequenceCounter[3]>":
                    return $"{m_SequenceNumber}".PadLeft(3);
                case "<SequenceCounter[4]>":
                    return $"{m_SequenceNumber}".PadLeft(4);
                case "<SequenceCounter[5]>":
                    return $"{m_SequenceNumber}".PadLeft(5);
                case "<SequenceCounter[6]>":
                    return $"{m_SequenceNumber}".PadLeft(6);
                case "<SequenceCounter[7]>":
                    return $"{m_SequenceNumber}".PadLeft(7);
                case "<SequenceCounter[8]>":
                    return $"{m_SequenceNumber}".PadLeft(8);
                // Tags [02] to [08] pad with zeros instead: 7 with D3 gives 007. Only the leading
                // 0 inside the tag separates these from the space-padded tags above.
                case "<SequenceCounter[02]>":
                    return string.Format("{0:D2}", m_SequenceNumber);
                case "<SequenceCounter[03]>":
                    return string.Format("{0:D3}", m_SequenceNumber);
                case "<SequenceCounter[04]>":
                    return string.Format("{0:D4}", m_SequenceNumber);
                case "<SequenceCounter[05]>":
                    return string.Format("{0:D5}", m_SequenceNumber);
                case "<SequenceCounter[06]>":
                    return string.Format("{0:D6}", m_SequenceNumber);
                case "<SequenceCounter[07]>":
                    return string.Format("{0:D7}", m_SequenceNumber);
                // 42 gives 00000042, where the width-8 space tag would give six spaces then 42.
                case "<SequenceCounter[08]>":
                    return string.Format("{0:D8}", m_SequenceNumber);
                // Counter 1 gives empty text; any other value gives a space and the number in
                // parentheses. For example, 2 gives " (2)" and 0 gives " (0)".
                case "<SequenceCounter>":
                    return 1 != m_SequenceNumber ? string.Format(" ({0})", m_SequenceNumber) : string.Empty;
                    // Returned as passed. Nothing here adds or removes a leading dot.
                    case "<FileTypeExtension>":
                    return m_FileTypeExtension;
                // Any tag not listed above, including an empty string, returns null rather than
                // empty text.
                default:
                    return null;
            }
        }
    }
}
