using System;
using System.Linq;

namespace AllaRa
{
	/// <summary>
	/// Fills a user's batch header or batch index file name pattern: the batch image name's
	/// placeholders without its sequence number. There is one shared instance, reached through
	/// Instance.
	/// </summary>
	internal class EvaluateBatchIndexName : EvaluateBatchImageName
	{
		internal override string Label()
		{
			return "Batch Index Name";
		}

		private static readonly GALRANIA.Common.EvaluateOption[] m_EvaluateOptions =
			EvaluateBatchImageName.Instance.Options().Where(option => option.Menu != "Sequence Number").ToArray();

		internal override GALRANIA.Common.EvaluateOption[] Options()
		{
			return m_EvaluateOptions;
		}

		private static EvaluateBatchIndexName m_Instance;
		internal static new EvaluateBatchIndexName Instance
		{
			get { return m_Instance ?? (m_Instance = new EvaluateBatchIndexName()); }
		}

		internal string Evaluate(string text, string batchName, DateTime batchExportTime, string fileTypeExtension)
		{
			return Evaluate(text, batchName, batchExportTime, 0, fileTypeExtension);
		}
	}
}
