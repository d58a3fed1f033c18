/*
 * Expands a naming template for one exported page into text built from the batch, document and
 * page data passed in. The long Evaluate overload first stores that data in instance fields, then
 * hands only the template to the inherited Evaluate(text). m_EvaluateOptions pairs each token a
 * user can write, such as {Batch Export Date[YYJJJ]}, with an angle-bracket tag. OptionValue turns
 * each such tag into text by reading the stored fields. Because the values live in fields of an
 * object that Instance shares, they must be stored before any tag is resolved. They stay in place
 * until the next call of the long overload replaces them.
 */
using System;
using System.Collections.Generic;
using GALRANIA.Common;

namespace AllaRa
{
	// A class that evaluates text where the following tags will be expanded:
	//
	// Batch {Batch Name}
	// 
	// Batch {Batch Export Date[xxx]}
	// {Batch Export Date[DDMMYYYY]}        17081969
	// {Batch Export Date[JJJ]}             Julian day of year (001-365/366)
	// {Batch Export Date[DD]}              01-31
	// {Batch Export Date[DDD]}             Mon-Sun
	// {Batch Export Date[MM]}              01-12
	// {Batch Export Date[MMM]}             Jan-Dec
	// {Batch Export Date[MMDDYYYY]}        08171969
	// {Batch Export Date[YY]}              69
	// {Batch Export Date[YYJJJ]}           Julian date
	// {Batch Export Date[YYYY]}            1969
	// {Batch Export Date[YYYYMMDD]}        19690817
	// {Batch Export Date[System Format]}   Date in 'system format'
	// 
	// Batch {Batch Export Time[xxx]}
	// {Batch Export Time[HH]}              Hour in 'hour of day' format (00-24)
	// {Batch Export Time[hh]}              Hour in 'hour of day' format (1-12)
	// {Batch Export Time[hhmmsstt]}        09:25:25PM
	// {Batch Export Time[HHmmss]}          212525
	// {Batch Export Time[mm]}              Minute
	// {Batch Export Time[ss]}              Second
	// {Batch Export Time[tt]}              AM or PM
	// {Batch Export Time[System Format]}   Time in 'system format'
	//
	// Batch Page Number {Batch Page Number}
	// {Batch Page Number With Zeros[#]}    # specifies the number of digits
	//
	// Document Number {Document Number}
	// Document Number With Leading Zeros {Document Number With Zeros[#]} # specifies number of digits
	// Document Page Count {Document Page Count}
	// Document Page Count With Leading Zeros {Document Page Count With Zeros[#]} # specifies the number of digits
	//
	// Document {Document Export Date[xxx]}
	// {Document Export Date[DDMMYYYY]}      17081969
	// {Document Export Date[JJJ]}           Julian day of year (001-365/366)
	// {Document Export Date[DD]}            01-31
	// {Document Export Date[DDD]}           Mon-Sun
	// {Document Export Date[MM]}            01-12
	// {Document Export Date[MMM]}           Jan-Dec
	// {Document Export Date[MMDDYYYY]}      08171969
	// {Document Export Date[YY]}            69
	// {Document Export Date[YYJJJ]}         Julian date
	// {Document Export Date[YYYY]}          1969
	// {Document Export Date[YYYYMMDD]}      19690817
	// {Document Export Date[System Format]} Date in 'system format'
	//
	// Document {Document Export Time[xxx]}
	// {Document Export Time[HH]}            Hour in 'hour of day' format (00-24)
	// {Document Export Time[hh]}            Hour in 'hour of day' format (1-12)
	// {Document Export Time[hhmmsstt]}      09:25:25PM
	// {Document Export Time[HHmmss]}        212525
	// {Document Export Time[mm]}            Minute
	// {Document Export Time[ss]}            Second
	// {Document Export Time[tt]}            AM or PM
	// {Document Export Time[System Format]} Time in 'system format'
	//
	// Document Index Values {Document Index Value[#]}
	//
	// Page Number {Page Number}
	// Page Number With Leading Zeros {Page Number With Zeros[#]} # specifies the number of digits
	// Original File Name {Original File Name}
	// Sequence Number {Sequence Number[#]} # specifies the number of digits
	//
	// File Type Extension {File Type Extension}
	internal class EvaluatePageFullTextName : EvaluateText
	{
        /// <summary>
        /// The constructor has no body: per-call state takes its starting values from the field
        /// initializers, and the option table is static, so every instance shares it. Code outside
        /// the class can build its own instances besides the one Instance hands out. Each such
        /// instance keeps its own stored page values but reads the same table.
        /// </summary>
        public EvaluatePageFullTextName()
		{
		}

		/// <summary>
		/// Static table shared by all instances. In each row, the fourth argument is the text
		/// written in a template and the sixth is the tag OptionValue switches on. Adding a token
		/// therefore needs a row here and a matching case there; a tag with no case falls to
		/// OptionValue's default and yields null. Labelled rows end with true. Rows with an empty
		/// label and no flag map further spellings, such as the bare {DDMMYYYY} or {IndexValue7},
		/// to the same tags the labelled rows use. Rows with every argument empty sit between the
		/// groups.
		/// </summary>
		private static readonly EvaluateOption[] m_EvaluateOptions = {
			new EvaluateOption(string.Empty, string.Empty, "Clear", string.Empty, string.Empty, string.Empty, true), // This allows an empty string to be selected.
			new EvaluateOption(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty),
			new EvaluateOption(string.Empty, string.Empty, @"\ - Folder separator", @"\", string.Empty, string.Empty, true),
            new EvaluateOption(string.Empty, string.Empty, "My text here", "My text here", "This is an example. You can type in any text you want.", string.Empty, true),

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

			new EvaluateOption("Batch", string.Empty, "Page Number", "{Batch Page Number}", string.Empty, "<BatchImageNumber>", true),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{Batch Page Number}", string.Empty, "<BatchImageNumberWithZero[1]>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{Batch Page Number With Zeros[1]}", string.Empty, "<BatchImageNumber>"),
			new EvaluateOption("Batch", "Page Number With Leading Zeros", "2 Digits", "{Batch Page Number With Zeros[2]}", string.Empty, "<BatchImageNumberWithZero[2]>", true),
			new EvaluateOption("Batch", "Page Number With Leading Zeros", "3 Digits", "{Batch Page Number With Zeros[3]}", string.Empty, "<BatchImageNumberWithZero[3]>", true),
			new EvaluateOption("Batch", "Page Number With Leading Zeros", "4 Digits", "{Batch Page Number With Zeros[4]}", string.Empty, "<BatchImageNumberWithZero[4]>", true),
			new EvaluateOption("Batch", "Page Number With Leading Zeros", "5 Digits", "{Batch Page Number With Zeros[5]}", string.Empty, "<BatchImageNumberWithZero[5]>", true),
			new EvaluateOption("Batch", "Page Number With Leading Zeros", "6 Digits", "{Batch Page Number With Zeros[6]}", string.Empty, "<BatchImageNumberWithZero[6]>", true),
			new EvaluateOption("Batch", "Page Number With Leading Zeros", "7 Digits", "{Batch Page Number With Zeros[7]}", string.Empty, "<BatchImageNumberWithZero[7]>", true),
			new EvaluateOption("Batch", "Page Number With Leading Zeros", "8 Digits", "{Batch Page Number With Zeros[8]}", string.Empty, "<BatchImageNumberWithZero[8]>", true),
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
			new EvaluateOption("Document", "Index Values", "Field 51", "{Document Index Value[51]}", string.Empty, "<IndexValue51>", true),
			new EvaluateOption("Document", "Index Values", "Field 52", "{Document Index Value[52]}", string.Empty, "<IndexValue52>", true),
			new EvaluateOption("Document", "Index Values", "Field 53", "{Document Index Value[53]}", string.Empty, "<IndexValue53>", true),
			new EvaluateOption("Document", "Index Values", "Field 54", "{Document Index Value[54]}", string.Empty, "<IndexValue54>", true),
			new EvaluateOption("Document", "Index Values", "Field 55", "{Document Index Value[55]}", string.Empty, "<IndexValue55>", true),
			new EvaluateOption("Document", "Index Values", "Field 56", "{Document Index Value[56]}", string.Empty, "<IndexValue56>", true),
			new EvaluateOption("Document", "Index Values", "Field 57", "{Document Index Value[57]}", string.Empty, "<IndexValue57>", true),
			new EvaluateOption("Document", "Index Values", "Field 58", "{Document Index Value[58]}", string.Empty, "<IndexValue58>", true),
			new EvaluateOption("Document", "Index Values", "Field 59", "{Document Index Value[59]}", string.Empty, "<IndexValue59>", true),
			new EvaluateOption("Document", "Index Values", "Field 60", "{Document Index Value[60]}", string.Empty, "<IndexValue60>", true),
			new EvaluateOption("Document", "Index Values", "Field 61", "{Document Index Value[61]}", string.Empty, "<IndexValue61>", true),
			new EvaluateOption("Document", "Index Values", "Field 62", "{Document Index Value[62]}", string.Empty, "<IndexValue62>", true),
			new EvaluateOption("Document", "Index Values", "Field 63", "{Document Index Value[63]}", string.Empty, "<IndexValue63>", true),
			new EvaluateOption("Document", "Index Values", "Field 64", "{Document Index Value[64]}", string.Empty, "<IndexValue64>", true),
			new EvaluateOption("Document", "Index Values", "Field 65", "{Document Index Value[65]}", string.Empty, "<IndexValue65>", true),
			new EvaluateOption("Document", "Index Values", "Field 66", "{Document Index Value[66]}", string.Empty, "<IndexValue66>", true),
			new EvaluateOption("Document", "Index Values", "Field 67", "{Document Index Value[67]}", string.Empty, "<IndexValue67>", true),
			new EvaluateOption("Document", "Index Values", "Field 68", "{Document Index Value[68]}", string.Empty, "<IndexValue68>", true),
			new EvaluateOption("Document", "Index Values", "Field 69", "{Document Index Value[69]}", string.Empty, "<IndexValue69>", true),
			new EvaluateOption("Document", "Index Values", "Field 70", "{Document Index Value[70]}", string.Empty, "<IndexValue70>", true),
			new EvaluateOption("Document", "Index Values", "Field 71", "{Document Index Value[71]}", string.Empty, "<IndexValue71>", true),
			new EvaluateOption("Document", "Index Values", "Field 72", "{Document Index Value[72]}", string.Empty, "<IndexValue72>", true),
			new EvaluateOption("Document", "Index Values", "Field 73", "{Document Index Value[73]}", string.Empty, "<IndexValue73>", true),
			new EvaluateOption("Document", "Index Values", "Field 74", "{Document Index Value[74]}", string.Empty, "<IndexValue74>", true),
			new EvaluateOption("Document", "Index Values", "Field 75", "{Document Index Value[75]}", string.Empty, "<IndexValue75>", true),
			new EvaluateOption("Document", "Index Values", "Field 76", "{Document Index Value[76]}", string.Empty, "<IndexValue76>", true),
			new EvaluateOption("Document", "Index Values", "Field 77", "{Document Index Value[77]}", string.Empty, "<IndexValue77>", true),
			new EvaluateOption("Document", "Index Values", "Field 78", "{Document Index Value[78]}", string.Empty, "<IndexValue78>", true),
			new EvaluateOption("Document", "Index Values", "Field 79", "{Document Index Value[79]}", string.Empty, "<IndexValue79>", true),
			new EvaluateOption("Document", "Index Values", "Field 80", "{Document Index Value[80]}", string.Empty, "<IndexValue80>", true),
			new EvaluateOption("Document", "Index Values", "Field 81", "{Document Index Value[81]}", string.Empty, "<IndexValue81>", true),
			new EvaluateOption("Document", "Index Values", "Field 82", "{Document Index Value[82]}", string.Empty, "<IndexValue82>", true),
			new EvaluateOption("Document", "Index Values", "Field 83", "{Document Index Value[83]}", string.Empty, "<IndexValue83>", true),
			new EvaluateOption("Document", "Index Values", "Field 84", "{Document Index Value[84]}", string.Empty, "<IndexValue84>", true),
			new EvaluateOption("Document", "Index Values", "Field 85", "{Document Index Value[85]}", string.Empty, "<IndexValue85>", true),
			new EvaluateOption("Document", "Index Values", "Field 86", "{Document Index Value[86]}", string.Empty, "<IndexValue86>", true),
			new EvaluateOption("Document", "Index Values", "Field 87", "{Document Index Value[87]}", string.Empty, "<IndexValue87>", true),
			new EvaluateOption("Document", "Index Values", "Field 88", "{Document Index Value[88]}", string.Empty, "<IndexValue88>", true),
			new EvaluateOption("Document", "Index Values", "Field 89", "{Document Index Value[89]}", string.Empty, "<IndexValue89>", true),
			new EvaluateOption("Document", "Index Values", "Field 90", "{Document Index Value[90]}", string.Empty, "<IndexValue90>", true),
			new EvaluateOption("Document", "Index Values", "Field 91", "{Document Index Value[91]}", string.Empty, "<IndexValue91>", true),
			new EvaluateOption("Document", "Index Values", "Field 92", "{Document Index Value[92]}", string.Empty, "<IndexValue92>", true),
			new EvaluateOption("Document", "Index Values", "Field 93", "{Document Index Value[93]}", string.Empty, "<IndexValue93>", true),
			new EvaluateOption("Document", "Index Values", "Field 94", "{Document Index Value[94]}", string.Empty, "<IndexValue94>", true),
			new EvaluateOption("Document", "Index Values", "Field 95", "{Document Index Value[95]}", string.Empty, "<IndexValue95>", true),
			new EvaluateOption("Document", "Index Values", "Field 96", "{Document Index Value[96]}", string.Empty, "<IndexValue96>", true),
			new EvaluateOption("Document", "Index Values", "Field 97", "{Document Index Value[97]}", string.Empty, "<IndexValue97>", true),
			new EvaluateOption("Document", "Index Values", "Field 98", "{Document Index Value[98]}", string.Empty, "<IndexValue98>", true),
			new EvaluateOption("Document", "Index Values", "Field 99", "{Document Index Value[99]}", string.Empty, "<IndexValue99>", true),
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
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue51}", string.Empty, "<IndexValue51>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue52}", string.Empty, "<IndexValue52>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue53}", string.Empty, "<IndexValue53>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue54}", string.Empty, "<IndexValue54>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue55}", string.Empty, "<IndexValue55>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue56}", string.Empty, "<IndexValue56>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue57}", string.Empty, "<IndexValue57>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue58}", string.Empty, "<IndexValue58>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue59}", string.Empty, "<IndexValue59>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue60}", string.Empty, "<IndexValue60>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue61}", string.Empty, "<IndexValue61>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue62}", string.Empty, "<IndexValue62>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue63}", string.Empty, "<IndexValue63>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue64}", string.Empty, "<IndexValue64>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue65}", string.Empty, "<IndexValue65>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue66}", string.Empty, "<IndexValue66>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue67}", string.Empty, "<IndexValue67>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue68}", string.Empty, "<IndexValue68>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue69}", string.Empty, "<IndexValue69>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue70}", string.Empty, "<IndexValue70>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue71}", string.Empty, "<IndexValue71>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue72}", string.Empty, "<IndexValue72>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue73}", string.Empty, "<IndexValue73>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue74}", string.Empty, "<IndexValue74>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue75}", string.Empty, "<IndexValue75>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue76}", string.Empty, "<IndexValue76>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue77}", string.Empty, "<IndexValue77>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue78}", string.Empty, "<IndexValue78>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue79}", string.Empty, "<IndexValue79>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue80}", string.Empty, "<IndexValue80>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue81}", string.Empty, "<IndexValue81>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue82}", string.Empty, "<IndexValue82>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue83}", string.Empty, "<IndexValue83>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue84}", string.Empty, "<IndexValue84>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue85}", string.Empty, "<IndexValue85>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue86}", string.Empty, "<IndexValue86>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue87}", string.Empty, "<IndexValue87>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue88}", string.Empty, "<IndexValue88>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue89}", string.Empty, "<IndexValue89>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue90}", string.Empty, "<IndexValue90>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue91}", string.Empty, "<IndexValue91>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue92}", string.Empty, "<IndexValue92>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue93}", string.Empty, "<IndexValue93>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue94}", string.Empty, "<IndexValue94>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue95}", string.Empty, "<IndexValue95>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue96}", string.Empty, "<IndexValue96>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue97}", string.Empty, "<IndexValue97>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue98}", string.Empty, "<IndexValue98>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{IndexValue99}", string.Empty, "<IndexValue99>"),

			new EvaluateOption("Page", string.Empty, "Number", "{Page Number}", string.Empty, "<DocImageNumber>", true),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{Page Number}", string.Empty, "<DocImageNumberWithZero[1]>"),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{Page Number With Zeros[1]}", string.Empty, "<DocImageNumber>"),
			new EvaluateOption("Page", "Number With Leading Zeros", "2 Digits", "{Page Number With Zeros[2]}", string.Empty, "<DocImageNumberWithZero[2]>", true),
			new EvaluateOption("Page", "Number With Leading Zeros", "3 Digits", "{Page Number With Zeros[3]}", string.Empty, "<DocImageNumberWithZero[3]>", true),
			new EvaluateOption("Page", "Number With Leading Zeros", "4 Digits", "{Page Number With Zeros[4]}", string.Empty, "<DocImageNumberWithZero[4]>", true),
			new EvaluateOption("Page", "Number With Leading Zeros", "5 Digits", "{Page Number With Zeros[5]}", string.Empty, "<DocImageNumberWithZero[5]>", true),
			new EvaluateOption("Page", "Number With Leading Zeros", "6 Digits", "{Page Number With Zeros[6]}", string.Empty, "<DocImageNumberWithZero[6]>", true),
			new EvaluateOption("Page", "Number With Leading Zeros", "7 Digits", "{Page Number With Zeros[7]}", string.Empty, "<DocImageNumberWithZero[7]>", true),
			new EvaluateOption("Page", "Number With Leading Zeros", "8 Digits", "{Page Number With Zeros[8]}", string.Empty, "<DocImageNumberWithZero[8]>", true),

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
			new EvaluateOption("Sequence Number", string.Empty, ", (2), (3)...", "{Sequence Number}", "Empty when the file name does not exist.\r\nIt is incremented when the file name already exists.", "<SequenceCounter>", true),

			new EvaluateOption(string.Empty, string.Empty, "File Type Extension", "{File Type Extension}", string.Empty, "<FileTypeExtension>", true),
			new EvaluateOption(string.Empty, string.Empty, string.Empty, "{File Type Extension}", string.Empty, "<FileTypeExtensionWithTmp>"),
		};

		/// <summary>
		/// Shared instance for callers that don't build their own. It is created on the first read
		/// of this property, not when the class loads.
		/// </summary>
		internal static EvaluatePageFullTextName Instance
		{
			// The ?? returns the cached object when there is one. Otherwise the assignment in the
			// parentheses stores a new instance and yields it, so after the first read every read
			// returns the same object, and all its users share the values that object last stored.
			get { return m_Instance ?? (m_Instance = new EvaluatePageFullTextName()); }
		}

        /// <summary>
        /// Evaluates one page: it stores all eleven arguments, then evaluates the template against
        /// them. Each level takes one DateTime, and that single value feeds both the Export Date
        /// and the Export Time tags of that level. The field keeps a reference to the caller's
        /// indexFieldValues list rather than a copy. Only the template goes to the inner call; the
        /// other values reach OptionValue through the fields.
        /// </summary>
        internal string Evaluate(string text, string batchName, DateTime batchExportTime, int batchPageNumber, int documentNumber, int documentPageCount, DateTime documentExportTime, List<String> indexFieldValues, int pageNumber, string originalFileName, int sequenceNumber, string fileTypeExtension)
		{
			// Every instance field except m_Instance is assigned before anything reads them, so no
			// value left from an earlier page carries over into this one.
			m_BatchName = batchName;
			// All batch date and time tags, from <BatchDate> through <Batchtt>, read this value.
			// So do the bare tokens such as {YYYYMMDD} and {hh}, because the table maps them to
			// the batch tags.
			m_BatchExportTime = batchExportTime;
			// Read by the <BatchImageNumber> family, which {Batch Page Number} and {Batch Page
			// Number With Zeros[n]} resolve to.
			m_BatchPageNumber = batchPageNumber;
			// Feeds <DocNumber> and the zero-padded <DocNumberWithZero[n]> tags.
			m_DocumentNumber = documentNumber;
			// Feeds <DocImageCount> and its zero-padded variants.
			m_DocumentPageCount = documentPageCount;
            // Kept apart from batchExportTime, so a document's date and time tags show whatever
            // moment the caller passes here, even when it differs from the batch moment.
            m_DocumentExportTime = documentExportTime;
            // Assignment copies the reference only, so the field holds the caller's own list.
            // OptionValue later reads it by zero-based position through GetValue.
            m_IndexFieldValues = indexFieldValues;
			// Feeds the <DocImageNumber> tags, which {Page Number} and {Page Number With Zeros[n]}
			// resolve to. The batch-wide page number is the separate batchPageNumber argument.
			m_PageNumber = pageNumber;
			// Returned by <OriginalFileName> exactly as given, with no trimming or null check on
			// the way.
			m_OriginalFileName = originalFileName;
			// Drives every <SequenceCounter> tag. The plain {Sequence Number} token treats the
			// value 1 differently from all others.
			m_SequenceNumber = sequenceNumber;
			// Both <FileTypeExtension> and <FileTypeExtensionWithTmp> return this value unchanged.
			m_FileTypeExtension = fileTypeExtension;

			// Calls the inherited single-argument overload with just the template. The tag lookups
			// in OptionValue see this page's data only through the fields set above, so those
			// assignments have to come first.
			return Evaluate(text);
		}

		/// <summary>
		/// Override that exposes this class's option table.
		/// </summary>
		internal override EvaluateOption[] Options()
		{
			// Returns the static array itself rather than a copy. A caller that writes into an
			// element changes the table for every instance and every later call.
			return m_EvaluateOptions;
		}

		/// <summary>
		/// Override that reports which Syntax value applies to text evaluated by this class.
		/// </summary>
		internal override Syntax SyntaxCheck()
		{
			// Fixed for this class: the result is UnixPath whatever template or values are passed.
			return Syntax.UnixPath;
		}

		/// <summary>
		/// Override that gives the display name of this evaluator.
		/// </summary>
		internal override string Label()
		{
			// A constant string with no resource or culture lookup, so it is the same in every
			// locale.
			return "Page Full Text Name";
		}

        /// <summary>
        /// Maps one internal tag to its text for the current page by reading the fields the long
        /// Evaluate overload set. Matching is an exact, case-sensitive string switch, which is how
        /// &lt;BatchHH&gt; and &lt;Batchhh&gt; stay distinct. allowAllFields matters only in the
        /// index value cases, where it is passed on to GetValue; every other case ignores it.
        /// Unknown tags give null.
        /// </summary>
        internal override String OptionValue(String tag, bool allowAllFields)
		{
			// The cases follow the groups of the option table: user and station, batch date and
			// time, batch page number, document number, document page count, document date and
			// time, index values 1 to 99, page number, original file name, sequence counter, and
			// file extension.
			switch (tag)
			{
				// Not one of the Evaluate arguments: the value comes from Utilities, so no page
				// data passed in changes it.
				case "<UserName>":
					return Utilities.UserName;
				// {Station ID} resolves here to Utilities.ComputerName. As with the user name,
				// nothing passed to Evaluate affects it.
				case "<StationID>":
					return Utilities.ComputerName;

				// Returned exactly as passed to Evaluate. A null batch name comes back as null,
				// which is the same result the default branch gives for an unknown tag.
				case "<BatchName>":
					return m_BatchName;
				// ToShortDateString follows the current culture's short date pattern, so day order
				// and separators vary with machine settings. The tags below use explicit custom
				// formats instead.
				case "<BatchDate>":
					return m_BatchExportTime.ToShortDateString();
				// For 17 August 1969 this gives 17081969: two-digit day, two-digit month and
				// four-digit year with no separators.
				case "<BatchDDMMYYYY>":
					return m_BatchExportTime.ToString("ddMMyyyy");
				// The same date gives 08171969, with the month first.
				case "<BatchMMDDYYYY>":
					return m_BatchExportTime.ToString("MMddyyyy");
				// The same date gives 19690817. Because the year comes first with fixed widths,
				// four-digit years in this form sort correctly as plain text.
				case "<BatchYYYYMMDD>":
					return m_BatchExportTime.ToString("yyyyMMdd");
				// DayOfYear counts from 1 on 1 January, and D3 pads to three digits. 17 August
				// 1969 is day 229 and gives 229; 3 February gives 034. Day 366 occurs only in leap
				// years.
				case "<BatchJJJ>":
					return String.Format("{0:D3}", m_BatchExportTime.DayOfYear);
				// Argument {1} prints first: Year % 100 padded to two digits, then DayOfYear
				// padded to three. 17 August 1969 gives 69 and 229, so 69229. 3 February 2005
				// gives 05 and 034, so 05034. Any date in 2000 starts with 00.
				case "<BatchYYJJJ>":
					return String.Format("{1:D2}{0:D3}", m_BatchExportTime.DayOfYear, m_BatchExportTime.Year % 100);
				// Two-digit day of the month, 01 to 31; the 3rd gives 03.
				case "<BatchDD>":
					return m_BatchExportTime.ToString("dd");
				// ddd gives the current culture's abbreviated day name. For 17 August 1969 that is
				// Sun only under an English culture.
				case "<BatchDDD>":
					return m_BatchExportTime.ToString("ddd");
				// Two-digit month, 01 to 12; August gives 08.
				case "<BatchMM>":
					return m_BatchExportTime.ToString("MM");
				// MMM gives the culture's abbreviated month name, which is Aug for August under an
				// English culture.
				case "<BatchMMM>":
					return m_BatchExportTime.ToString("MMM");
				// yy keeps the last two digits of the year, 69 for 1969 and 05 for 2005. This
				// matches the first part of the YYJJJ form.
				case "<BatchYY>":
					return m_BatchExportTime.ToString("yy");
				// Full year of at least four digits, 1969 for the example date.
				case "<BatchYYYY>":
					return m_BatchExportTime.ToString("yyyy");
				// ToLongTimeString follows the current culture's long time pattern. Depending on
				// machine settings, the text can contain separators such as colons and an AM or PM
				// designator.
				case "<BatchTime>":
					return m_BatchExportTime.ToLongTimeString();
				// 24-hour time with no separators: 21:25:25 gives 212525, and 09:05:03 gives
				// 090503.
				case "<BatchHHmmss>":
					return m_BatchExportTime.ToString("HHmmss");
				// 12-hour digits followed by the designator, with no separators. Under an English
				// culture, 21:25:25 gives 092525PM and 00:30:00 gives 123000AM.
				case "<Batchhhmmsstt>":
					return m_BatchExportTime.ToString("hhmmsstt");
				// HH runs from 00 to 23, so 21:25 gives 21 and midnight gives 00.
				case "<BatchHH>":
					return m_BatchExportTime.ToString("HH");
				// hh runs from 01 to 12, so 21:25 gives 09 and both midnight and noon give 12.
				case "<Batchhh>":
					return m_BatchExportTime.ToString("hh");
				// Lowercase mm is minutes, while uppercase MM above is the month, so changing the
				// case of a format string changes what it prints.
				case "<Batchmm>":
					return m_BatchExportTime.ToString("mm");
				// Seconds as two digits, 00 to 59.
				case "<Batchss>":
					return m_BatchExportTime.ToString("ss");
				// tt prints the culture's AM or PM designator. In a culture whose designators are
				// empty, this returns an empty string.
				case "<Batchtt>":
					return m_BatchExportTime.ToString("tt");
				// The page number without padding: 7 gives 7. The table also maps {Batch Page
				// Number With Zeros[1]} to this tag.
				case "<BatchImageNumber>":
					return String.Format("{0}", m_BatchPageNumber);
				// A second table row maps {Batch Page Number} to this tag. Both this case and the
				// one above format with {0}, so either mapping gives the same text.
				case "<BatchImageNumberWithZero[1]>":
					return String.Format("{0}", m_BatchPageNumber);
				// D2 pads with zeros to at least two digits: 7 gives 07. 123 keeps all three
				// digits, because D sets a minimum width and never truncates.
				case "<BatchImageNumberWithZero[2]>":
					return String.Format("{0:D2}", m_BatchPageNumber);
				// 7 gives 007, and 1234 is printed in full as 1234.
				case "<BatchImageNumberWithZero[3]>":
					return String.Format("{0:D3}", m_BatchPageNumber);
				// 7 gives 0007.
				case "<BatchImageNumberWithZero[4]>":
					return String.Format("{0:D4}", m_BatchPageNumber);
				// 7 gives 00007.
				case "<BatchImageNumberWithZero[5]>":
					return String.Format("{0:D5}", m_BatchPageNumber);
				// 7 gives 000007.
				case "<BatchImageNumberWithZero[6]>":
					return String.Format("{0:D6}", m_BatchPageNumber);
				// 7 gives 0000007.
				case "<BatchImageNumberWithZero[7]>":
					return String.Format("{0:D7}", m_BatchPageNumber);
				// 7 gives 00000007. A negative value keeps its minus sign ahead of the zeros, so
				// -7 gives -00000007.
				case "<BatchImageNumberWithZero[8]>":
					return String.Format("{0:D8}", m_BatchPageNumber);
				// The document number cases mirror the batch page cases. The unpadded tag and
				// WithZero[1] both use {0}, and the [n] forms pad with zeros to at least n digits.
				case "<DocNumber>":
					return String.Format("{0}", m_DocumentNumber);
				// Reached from the second {Document Number} row. 12 gives 12, the same text as
				// <DocNumber>.
				case "<DocNumberWithZero[1]>":
					return String.Format("{0}", m_DocumentNumber);
				// 5 gives 05, and 12 stays 12.
				case "<DocNumberWithZero[2]>":
					return String.Format("{0:D2}", m_DocumentNumber);
				// 5 gives 005.
				case "<DocNumberWithZero[3]>":
					return String.Format("{0:D3}", m_DocumentNumber);
				// 5 gives 0005.
				case "<DocNumberWithZero[4]>":
					return String.Format("{0:D4}", m_DocumentNumber);
				// 5 gives 00005.
				case "<DocNumberWithZero[5]>":
					return String.Format("{0:D5}", m_DocumentNumber);
				// 5 gives 000005.
				case "<DocNumberWithZero[6]>":
					return String.Format("{0:D6}", m_DocumentNumber);
				// 5 gives 0000005.
				case "<DocNumberWithZero[7]>":
					return String.Format("{0:D7}", m_DocumentNumber);
				// 5 gives 00000005. 123456789 has nine digits and is printed as is.
				case "<DocNumberWithZero[8]>":
					return String.Format("{0:D8}", m_DocumentNumber);
				// The document's page count as passed to Evaluate, without padding. {Document Page
				// Count} maps here and also to WithZero[1], which gives identical text.
				case "<DocImageCount>":
					return String.Format("{0}", m_DocumentPageCount);
				// Same {0} format as the case above, so the two mappings of {Document Page Count}
				// cannot differ.
				case "<DocImageCountWithZero[1]>":
					return String.Format("{0}", m_DocumentPageCount);
				// A count of 3 gives 03. D2 is a minimum width, not a maximum.
				case "<DocImageCountWithZero[2]>":
					return String.Format("{0:D2}", m_DocumentPageCount);
				// A count of 3 gives 003.
				case "<DocImageCountWithZero[3]>":
					return String.Format("{0:D3}", m_DocumentPageCount);
				// A count of 3 gives 0003.
				case "<DocImageCountWithZero[4]>":
					return String.Format("{0:D4}", m_DocumentPageCount);
				// A count of 3 gives 00003.
				case "<DocImageCountWithZero[5]>":
					return String.Format("{0:D5}", m_DocumentPageCount);
				// A count of 3 gives 000003.
				case "<DocImageCountWithZero[6]>":
					return String.Format("{0:D6}", m_DocumentPageCount);
				// A count of 3 gives 0000003.
				case "<DocImageCountWithZero[7]>":
					return String.Format("{0:D7}", m_DocumentPageCount);
				// A count of 3 gives 00000003.
				case "<DocImageCountWithZero[8]>":
					return String.Format("{0:D8}", m_DocumentPageCount);

				// Document-level counterpart of <BatchDate>, reading m_DocumentExportTime instead.
				// The culture's short date pattern decides the layout.
				case "<DocDate>":
					return m_DocumentExportTime.ToShortDateString();
				// Same fixed pattern as the batch tag: 3 February 2005 gives 03022005.
				case "<DocDDMMYYYY>":
					return m_DocumentExportTime.ToString("ddMMyyyy");
				// 3 February 2005 gives 02032005.
				case "<DocMMDDYYYY>":
					return m_DocumentExportTime.ToString("MMddyyyy");
				// 3 February 2005 gives 20050203.
				case "<DocYYYYMMDD>":
					return m_DocumentExportTime.ToString("yyyyMMdd");
				// 3 February 2005 is day 34 and prints as 034. 31 December of a leap year is day
				// 366.
				case "<DocJJJ>":
					return String.Format("{0:D3}", m_DocumentExportTime.DayOfYear);
				// The year digits come first, as in the batch form. 31 December 2004, a leap year,
				// gives 04366, and 1 January 2000 gives 00001.
				case "<DocYYJJJ>":
					return String.Format("{1:D2}{0:D3}", m_DocumentExportTime.DayOfYear, m_DocumentExportTime.Year % 100);
				// Two-digit day of the month of the document time; the 3rd gives 03.
				case "<DocDD>":
					return m_DocumentExportTime.ToString("dd");
				// The culture's abbreviated weekday for the document time. 3 February 2005 gives
				// Thu under an English culture.
				case "<DocDDD>":
					return m_DocumentExportTime.ToString("ddd");
				// Two-digit month of the document time; February gives 02.
				case "<DocMM>":
					return m_DocumentExportTime.ToString("MM");
				// Feb for 3 February 2005 under an English culture.
				case "<DocMMM>":
					return m_DocumentExportTime.ToString("MMM");
				// 05 for 2005.
				case "<DocYY>":
					return m_DocumentExportTime.ToString("yy");
				// 2005 for that date.
				case "<DocYYYY>":
					return m_DocumentExportTime.ToString("yyyy");
				// The culture's long time pattern applied to the document time, so the layout can
				// differ between machines.
				case "<DocTime>":
					return m_DocumentExportTime.ToLongTimeString();
				// 14:07:09 gives 140709.
				case "<DocHHmmss>":
					return m_DocumentExportTime.ToString("HHmmss");
				// 14:07:09 gives 020709PM under an English culture.
				case "<Dochhmmsstt>":
					return m_DocumentExportTime.ToString("hhmmsstt");
				// 14 for 14:07; the range is 00 to 23.
				case "<DocHH>":
					return m_DocumentExportTime.ToString("HH");
				// 02 for 14:07; noon and midnight both give 12.
				case "<Dochh>":
					return m_DocumentExportTime.ToString("hh");
				// 07 for 14:07:09.
				case "<Docmm>":
					return m_DocumentExportTime.ToString("mm");
				// 09 for 14:07:09.
				case "<Docss>":
					return m_DocumentExportTime.ToString("ss");
				// PM for 14:07 under an English culture; noon counts as PM.
				case "<Doctt>":
					return m_DocumentExportTime.ToString("tt");
				// Index tags are one-based, but the position passed to GetValue is zero-based, so
				// <IndexValue1> reads position 0. Both {Document Index Value[1]} and {IndexValue1}
				// resolve here. The list is passed as stored, with no length check in this method.
				case "<IndexValue1>":
                    return GetValue(m_IndexFieldValues, 0, allowAllFields);
				// Position 1 holds the second value in the list.
				case "<IndexValue2>":
                    return GetValue(m_IndexFieldValues, 1, allowAllFields);
				// Position 2, the third value.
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
				// <IndexValue10> reads position 9. In every index case, the position is the tag
				// number minus one.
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
				// <IndexValue20> reads position 19.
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
				// The fiftieth value sits at position 49.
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
				// <IndexValue75> reads position 74.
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
				// The highest index tag, reading position 98. No tag reads position 99 or beyond,
				// so list entries past the ninety-ninth cannot appear in any template.
				case "<IndexValue99>":
                    return GetValue(m_IndexFieldValues, 98, allowAllFields);

				// The page number within the document as passed to Evaluate, without padding.
				// {Page Number With Zeros[1]} also maps here.
				case "<DocImageNumber>":
					return String.Format("{0}", m_PageNumber);
				// Second mapping for {Page Number}. The same {0} format makes its text match
				// <DocImageNumber> exactly.
				case "<DocImageNumberWithZero[1]>":
					return String.Format("{0}", m_PageNumber);
				// Page 4 gives 04.
				case "<DocImageNumberWithZero[2]>":
					return String.Format("{0:D2}", m_PageNumber);
				// Page 4 gives 004.
				case "<DocImageNumberWithZero[3]>":
					return String.Format("{0:D3}", m_PageNumber);
				// Page 4 gives 0004.
				case "<DocImageNumberWithZero[4]>":
					return String.Format("{0:D4}", m_PageNumber);
				// Page 4 gives 00004.
				case "<DocImageNumberWithZero[5]>":
					return String.Format("{0:D5}", m_PageNumber);
				// Page 4 gives 000004.
				case "<DocImageNumberWithZero[6]>":
					return String.Format("{0:D6}", m_PageNumber);
				// Page 4 gives 0000004.
				case "<DocImageNumberWithZero[7]>":
					return String.Format("{0:D7}", m_PageNumber);
				// Page 4 gives 00000004. A page number wider than eight digits is printed in full.
				case "<DocImageNumberWithZero[8]>":
					return String.Format("{0:D8}", m_PageNumber);

				// Returned unchanged, so whatever characters the original name holds, including
				// any extension, pass straight into the evaluated text.
				case "<OriginalFileName>":
					return m_OriginalFileName;
				// Unpadded counter: 3 gives 3. The [1] form has no zero-padded twin, because the
				// zero forms start at [02].
				case "<SequenceCounter[1]>":
					return String.Format("{0}", m_SequenceNumber);
				// [2] pads with spaces while [02] pads with zeros, so 3 gives a space followed by
				// 3 here but 03 further down. PadLeft never shortens, so 123 stays 123.
				case "<SequenceCounter[2]>":
					return String.Format("{0}", m_SequenceNumber).PadLeft(2); // Leading spaces to the specified character width.
				// 3 gives two spaces then 3. A value wider than three characters is left as it is.
				case "<SequenceCounter[3]>":
					return String.Format("{0}", m_SequenceNumber).PadLeft(3); // Leading spaces to the specified character width.
				// 3 gives three spaces then 3.
				case "<SequenceCounter[4]>":
					return String.Format("{0}", m_SequenceNumber).PadLeft(4); // Leading spaces to the specified character width.
				// 3 gives four spaces then 3.
				case "<SequenceCounter[5]>":
					return String.Format("{0}", m_SequenceNumber).PadLeft(5); // Leading spaces to the specified character width.
				// 3 gives five spaces then 3.
				case "<SequenceCounter[6]>":
					return String.Format("{0}", m_SequenceNumber).PadLeft(6); // Leading spaces to the specified character width.
				// 3 gives six spaces then 3.
				case "<SequenceCounter[7]>":
					return String.Format("{0}", m_SequenceNumber).PadLeft(7); // Leading spaces to the specified character width.
				// 3 gives seven spaces then 3. The minus sign of a negative value counts toward
				// the width, so -3 gives six spaces then -3.
				case "<SequenceCounter[8]>":
					return String.Format("{0}", m_SequenceNumber).PadLeft(8); // Leading spaces to the specified character width.
				// The [0n] tags differ from the [n] tags only by the leading zero in the tag text.
				// Here 3 gives 03.
				case "<SequenceCounter[02]>":
					return String.Format("{0:D2}", m_SequenceNumber);
				// 3 gives 003.
				case "<SequenceCounter[03]>":
					return String.Format("{0:D3}", m_SequenceNumber);
				// 3 gives 0003.
				case "<SequenceCounter[04]>":
					return String.Format("{0:D4}", m_SequenceNumber);
				// 3 gives 00003.
				case "<SequenceCounter[05]>":
					return String.Format("{0:D5}", m_SequenceNumber);
				// 3 gives 000003.
				case "<SequenceCounter[06]>":
					return String.Format("{0:D6}", m_SequenceNumber);
				// 3 gives 0000003.
				case "<SequenceCounter[07]>":
					return String.Format("{0:D7}", m_SequenceNumber);
				// 3 gives 00000003, and -3 gives -00000003, because D places the sign before the
				// padding.
				case "<SequenceCounter[08]>":
					return String.Format("{0:D8}", m_SequenceNumber);
				// Used by {Sequence Number} written with no width. A value of 1 gives the empty
				// string; any other value gives a space and the number in parentheses. So a
				// template of name followed by this token reads name for 1 and name (2) for 2.
				case "<SequenceCounter>":
					// The comparison is exact, so 0 and negative values get no special treatment.
					// They come out as (0) or (-1), each with the leading space.
					return (1 == m_SequenceNumber) ? String.Empty : String.Format(" ({0})", m_SequenceNumber);

				// Returned as passed to Evaluate. Whether it starts with a dot depends entirely on
				// the value the caller supplies.
				case "<FileTypeExtension>":
					return m_FileTypeExtension;
				// The second table row for {File Type Extension} maps here. This case returns the
				// same field as the one above, so either mapping gives identical text.
				case "<FileTypeExtensionWithTmp>":
					return m_FileTypeExtension;
				// Any tag not listed above lands here, including a known tag written in a
				// different case.
				default:
					// Returns null rather than an empty string. An unknown tag therefore gives a
					// different result from a known tag with empty text, such as <SequenceCounter>
					// when the counter is 1.
					return null;
			 }
		}

		/// <summary>
		/// Backing field for Instance. It stays null until that property is first read.
		/// </summary>
		private static EvaluatePageFullTextName m_Instance;
		/// <summary>
		/// Starts empty, so &lt;BatchName&gt; gives empty text until the long Evaluate overload
		/// assigns a value.
		/// </summary>
		private string m_BatchName = String.Empty;
		/// <summary>
		/// Set to the moment the instance is built. Until the long Evaluate overload runs, the
		/// batch date and time tags read this construction time.
		/// </summary>
		private DateTime m_BatchExportTime = DateTime.Now;
		/// <summary>
		/// Defaults to 0 until set, and 0 formats as 000 under D3.
		/// </summary>
		private int m_BatchPageNumber;
		/// <summary>
		/// Defaults to 0 until Evaluate assigns the document number.
		/// </summary>
		private int m_DocumentNumber;
		/// <summary>
		/// Defaults to 0 until Evaluate assigns the page count.
		/// </summary>
		private int m_DocumentPageCount;
        /// <summary>
        /// Construction time as the default, as with m_BatchExportTime. The two values come from
        /// separate DateTime.Now reads, so they can differ slightly.
        /// </summary>
        private DateTime m_DocumentExportTime = DateTime.Now;
        /// <summary>
        /// An empty list by default. Evaluate replaces it with the caller's list rather than
        /// filling this one.
        /// </summary>
        private List<String> m_IndexFieldValues = new List<String>();
		/// <summary>
		/// Page number within the document, 0 until Evaluate assigns it.
		/// </summary>
		private int m_PageNumber;
		/// <summary>
		/// Empty until Evaluate assigns the caller's value.
		/// </summary>
		private string m_OriginalFileName = String.Empty;
		/// <summary>
		/// Defaults to 0. &lt;SequenceCounter&gt; renders 0 as (0) with a leading space, since only
		/// 1 is special.
		/// </summary>
		private int m_SequenceNumber;
		/// <summary>
		/// Empty until the first call of the long Evaluate overload.
		/// </summary>
		private string m_FileTypeExtension = String.Empty;
	}
}
