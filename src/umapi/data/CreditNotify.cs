/*
 * Holds the credit-specific fields of a notification, nested in TxnMsg and mapped to child
 * elements by XmlSerializer. Fields left null are omitted when serialized, and the getters turn
 * null into an empty string for callers.
 */
#region Using References

using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using log4net;

using com.torrinex.enets2.transaction.umapi.data;

#endregion

namespace com.torrinex.enets2.transaction.umapi.data
{
	public partial class TxnMsg {
	[XmlRoot("credit-notify")]
	public class CreditNotify
	{
		private static ILog gLogL = LogManager.GetLogger(typeof(CreditNotify));

		[XmlElement("bank-auth-id")]
		public String bankAuthIdS = null;
		[XmlElement("nets-risk-score")]
		public String netsRiskScoreS = null;
		[XmlElement("param1")]
		public String param1S = null;
		[XmlElement("param2")]
		public String param2S = null;
		[XmlElement("param3")]
		public String param3S = null;
		[XmlElement("param4")]
		public String param4S = null;
		[XmlElement("param5")]
		public String param5S = null;

		public CreditNotify()
		{
		}
		/// <summary>
		/// An empty-string argument is skipped, leaving its field null so that element is not
		/// written; null arguments likewise stay null.
		/// </summary>
		public CreditNotify(String bankAuthId, String netsRiskScore, String param1, String param2,
							String param3, String param4, String param5)
		{
			if (bankAuthId != "") bankAuthIdS = bankAuthId;
			if (netsRiskScore != "") netsRiskScoreS = netsRiskScore;
			if (param1 != "") param1S = param1;
			if (param2 != "") param2S = param2;
			if (param3 != "") param3S = param3;
			if (param4 != "") param4S = param4;
			if (param5 != "") param5S = param5;
		}

		/// <summary>
		/// Setters store the value as given, so an empty string here does produce an empty element,
		/// unlike the constructor.
		/// </summary>
		public void setBankAuthId (String bankAuthId)
		{
			bankAuthIdS = bankAuthId;
		}
		public void setNetsRiskScore(String netsRiskScore)
		{
			netsRiskScoreS = netsRiskScore;
		}
		public void setParam1 (String param1)
		{
			param1S = param1;
		}
		public void setParam2 (String param2)
		{
			param2S = param2;
		}
		public void setParam3 (String param3)
		{
			param3S = param3;
		}
		public void setParam4 (String param4)
		{
			param4S = param4;
		}
		public void setParam5 (String param5)
		{
			param5S = param5;
		}

		/// <summary>
		/// Getters never return null: a missing element reads as an empty string, so absent and
		/// empty look the same to callers.
		/// </summary>
		public String getBankAuthId()
		{
			return (bankAuthIdS == null ? "" : bankAuthIdS);
		}
		public String getNetsRiskScore()
		{
			return (netsRiskScoreS == null ? "" : netsRiskScoreS);
		}
		public String getParam1()
		{
			return (param1S == null ? "" : param1S);
		}
		public String getParam2()
		{
			return (param2S == null ? "" : param2S);
		}
		public String getParam3()
		{
			return (param3S == null ? "" : param3S);
		}
		public String getParam4()
		{
			return (param4S == null ? "" : param4S);
		}
		public String getParam5()
		{
			return (param5S == null ? "" : param5S);
		}

	} // End of CreditNotify
	}
}
