using System;

namespace AllaRa
{
	/// <summary>
	/// Fills a user's batch header or batch index file name pattern from the values passed to the
	/// four-argument Evaluate, plus the user and station names. Unlike the batch image name it has
	/// no sequence number. There is one shared instance, reached through Instance.
	/// </summary>
	internal class EvaluateBatchIndexName : GALRANIA.Common.EvaluateText
	{
		#region Label()
		internal override string Label()
		{
			return "Batch Index Name";
		}
		#endregion

		#region Options()
		/// <summary>
		/// Each row's sixth argument is a tag that OptionValue switches on, and its fourth is the
		/// placeholder written into the pattern. The rows without the final true give short
		/// placeholders such as {DDMMYYYY}. These share a tag with the longer Batch Export Date and
		/// Time forms, so both spellings produce the same value.
		/// </summary>
		private static readonly GALRANIA.Common.EvaluateOption[] m_EvaluateOptions =
			 new[] {
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, "Clear", string.Empty, string.Empty, string.Empty, true ),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, @"\ - Folder separator", @"\", string.Empty, string.Empty, true ),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, @"My text here", @"My text here", @"This is an example. You can type in any text you want.", string.Empty, true ),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, @"User Name", @"{User Name}", string.Empty, @"<UserName>", true ),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, @"Station ID", @"{Station ID}", string.Empty, @"<StationID>", true ),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty),
				 new GALRANIA.Common.EvaluateOption(@"Batch", string.Empty, @"Name", @"{Batch Name}", string.Empty, @"<BatchName>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Date", @"System Format", @"{Batch Export Date[System Format]}", string.Empty, @"<BatchDate>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Date", @"DDMMYYYY - Date", @"{Batch Export Date[DDMMYYYY]}", string.Empty, @"<BatchDDMMYYYY>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Date", @"MMDDYYYY - Date", @"{Batch Export Date[MMDDYYYY]}", string.Empty, @"<BatchMMDDYYYY>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Date", @"YYYYMMDD - Date", @"{Batch Export Date[YYYYMMDD]}", string.Empty, @"<BatchYYYYMMDD>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Date", @"JJJ - Julian day of year (001 - 365/366)", @"{Batch Export Date[JJJ]}", string.Empty, @"<BatchJJJ>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Date", @"YYJJJ - Julian date", @"{Batch Export Date[YYJJJ]}", string.Empty, @"<BatchYYJJJ>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Date", @"DD - Day of month (01 - 28/29/30/31)", @"{Batch Export Date[DD]}", string.Empty, @"<BatchDD>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Date", @"DDD - Day of week (Mon - Sun)", @"{Batch Export Date[DDD]}", string.Empty, @"<BatchDDD>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Date", @"MM - Month (01 - 12)", @"{Batch Export Date[MM]}", string.Empty, @"<BatchMM>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Date", @"MMM - Month (Jan - Dec)", @"{Batch Export Date[MMM]}", string.Empty, @"<BatchMMM>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Date", @"YY - Year (short)", @"{Batch Export Date[YY]}", string.Empty, @"<BatchYY>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Date", @"YYYY- Year (full)", @"{Batch Export Date[YYYY]}", string.Empty, @"<BatchYYYY>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Time", @"System Format", @"{Batch Export Time[System Format]}", string.Empty, @"<BatchTime>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Time", @"HHmmss - Time (24-hour format)", @"{Batch Export Time[HHmmss]}", string.Empty, @"<BatchHHmmss>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Time", @"hhmmsstt - Time (12-hour format)", @"{Batch Export Time[hhmmsstt]}", string.Empty, @"<Batchhhmmsstt>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Time", @"HH - Hour (24-hour format)", @"{Batch Export Time[HH]}", string.Empty, @"<BatchHH>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Time", @"hh - Hour (12-hour format)", @"{Batch Export Time[hh]}", string.Empty, @"<Batchhh>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Time", @"mm - Minute", @"{Batch Export Time[mm]}", string.Empty, @"<Batchmm>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Time", @"ss - Second", @"{Batch Export Time[ss]}", string.Empty, @"<Batchss>", true ),
				 new GALRANIA.Common.EvaluateOption(@"Batch", @"Export Time", @"tt - AM/PM", @"{Batch Export Time[tt]}", string.Empty, @"<Batchtt>", true ),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{DDMMYYYY}", string.Empty, @"<BatchDDMMYYYY>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{MMDDYYYY}", string.Empty, @"<BatchMMDDYYYY>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{YYYYMMDD}", string.Empty, @"<BatchYYYYMMDD>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{JJJ}", string.Empty, @"<BatchJJJ>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{YYJJJ}", string.Empty, @"<BatchYYJJJ>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{DD}", string.Empty, @"<BatchDD>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{DDD}", string.Empty, @"<BatchDDD>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{MM}", string.Empty, @"<BatchMM>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{MMM}", string.Empty, @"<BatchMMM>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{YY}", string.Empty, @"<BatchYY>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{YYYY}", string.Empty, @"<BatchYYYY>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{HHmmss}", string.Empty, @"<BatchHHmmss>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{hhmmsstt}", string.Empty, @"<Batchhhmmsstt>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{HH}", string.Empty, @"<BatchHH>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{hh}", string.Empty, @"<Batchhh>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{mm}", string.Empty, @"<Batchmm>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{ss}", string.Empty, @"<Batchss>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, @"{tt}", string.Empty, @"<Batchtt>"),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty),
				 new GALRANIA.Common.EvaluateOption(string.Empty, string.Empty, @"File Type Extension", @"{File Type Extension}", string.Empty, @"<FileTypeExtension>", true ),
			 };
		#endregion

		#region Instance()
		private static EvaluateBatchIndexName m_Instance;
		internal static EvaluateBatchIndexName Instance
		{
			get
			{
				// The instance is created on the first read of Instance, and every later read
				// returns that same object.
				return m_Instance ?? (m_Instance = new EvaluateBatchIndexName());
			}
		}
		#endregion

		#region Evaluate()
		private string m_BatchName = string.Empty;
		/// <summary>
		/// DateTime.Now is captured when the instance is created. It is used only if tags are
		/// evaluated before any call to the four-argument Evaluate.
		/// </summary>
		private DateTime m_BatchExportTime = DateTime.Now;
		private string m_FileTypeExtension = string.Empty;

		/// <summary>
		/// The fields must be set before Evaluate(text) runs, because OptionValue reads them during
		/// that call. They stay on the shared instance after it returns, so the next call sees
		/// these values until it overwrites them.
		/// </summary>
		internal string Evaluate(string text, string batchName, DateTime batchExportTime, string fileTypeExtension)
		{
			this.m_BatchName = batchName;
			this.m_BatchExportTime = batchExportTime;
			this.m_FileTypeExtension = fileTypeExtension;
			return Evaluate(text);
		}
		#endregion

		#region SyntaxCheck()
		internal override Syntax SyntaxCheck()
		{
			return Syntax.UnixPath;
		}
		#endregion

		#region Options()
		internal override GALRANIA.Common.EvaluateOption[] Options()
		{
			// This returns the shared static array itself, not a copy, so a change made by any
			// caller is seen by every later caller.
			return m_EvaluateOptions;
		}
		#endregion

		#region OptionValue()
		internal override string OptionValue(string tag, bool allowAllFields)
		{
			switch (tag)
			{
				case "<UserName>":
					return GALRANIA.Common.Utilities.UserName;
				case "<StationID>":
					return GALRANIA.Common.Utilities.ComputerName;
				case "<BatchName>":
					return this.m_BatchName;
				case "<BatchDate>":
					// The result follows the current culture's short date pattern, so its
					// separators and field order vary from machine to machine.
					return this.m_BatchExportTime.ToShortDateString();
				case "<BatchDDMMYYYY>":
					// Case matters in these custom formats: "MM" is the month and "mm" is the
					// minute. For 5 Feb 2024 this gives "05022024".
					return this.m_BatchExportTime.ToString("ddMMyyyy");
				case "<BatchMMDDYYYY>":
					return this.m_BatchExportTime.ToString("MMddyyyy");
				case "<BatchYYYYMMDD>":
					return this.m_BatchExportTime.ToString("yyyyMMdd");
				case "<BatchJJJ>":
					// D3 pads the day of year to three digits, so 5 Feb gives "036" and 31 Dec of
					// a leap year gives "366".
					return string.Format("{0:D3}", this.m_BatchExportTime.DayOfYear);
				case "<BatchYYJJJ>":
					// Index 1 is the two-digit year and index 0 is the day of year, so the year is
					// written first. For 5 Feb 2024 this gives 24 and 36, so "24036". For 2005 the
					// year part is "05".
					return string.Format("{1:D2}{0:D3}", this.m_BatchExportTime.DayOfYear, (this.m_BatchExportTime.Year % 100));
				case "<BatchDD>":
					return this.m_BatchExportTime.ToString("dd");
				case "<BatchDDD>":
					// "ddd", "MMM" and "tt" return the current culture's abbreviated day name,
					// abbreviated month name and AM/PM designator. The designator can be empty in
					// cultures that define none.
					return this.m_BatchExportTime.ToString("ddd");
				case "<BatchMM>":
					return this.m_BatchExportTime.ToString("MM");
				case "<BatchMMM>":
					return this.m_BatchExportTime.ToString("MMM");
				case "<BatchYY>":
					return this.m_BatchExportTime.ToString("yy");
				case "<BatchYYYY>":
					return this.m_BatchExportTime.ToString("yyyy");
				case "<BatchTime>":
					// The result follows the current culture's long time pattern, like the system
					// date format above.
					return this.m_BatchExportTime.ToLongTimeString();
				case "<BatchHHmmss>":
					return this.m_BatchExportTime.ToString("HHmmss");
				case "<Batchhhmmsstt>":
					// This is a 12-hour clock followed by the designator, so 14:05:09 gives
					// "020509PM" under an English culture.
					return this.m_BatchExportTime.ToString("hhmmsstt");
				case "<BatchHH>":
					return this.m_BatchExportTime.ToString("HH");
				case "<Batchhh>":
					return this.m_BatchExportTime.ToString("hh");
				case "<Batchmm>":
					return this.m_BatchExportTime.ToString("mm");
				case "<Batchss>":
					return this.m_BatchExportTime.ToString("ss");
				case "<Batchtt>":
					return this.m_BatchExportTime.ToString("tt");
				case "<FileTypeExtension>":
					return this.m_FileTypeExtension;
			}
			// Any tag not listed above returns null, and the base class decides how that is
			// handled.
			return null;
		}
		#endregion
	}
}
