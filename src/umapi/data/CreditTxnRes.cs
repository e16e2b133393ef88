/*
 * Credit-specific response data that XmlSerializer maps to a credit-txn-res element, with an
 * optional nested s3d-txn-res result. Absent elements leave fields null; the string getters report
 * them as empty strings while getS3dTxnRes returns null.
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
	[XmlRoot("credit-txn-res")]
	public class CreditTxnRes
	{
		private static ILog gLogL = LogManager.GetLogger(typeof(CreditTxnRes));

		[XmlElement("bank-auth-id")]
		public String bankAuthIdS = null;
		[XmlElement("nets-amount-deducted")]
		public String netsAmountDeductedS = null;
		[XmlElement("nets-risk-score")]
		public String netsRiskScoreS = null;
		[XmlElement("s3d-txn-res")]
		public S3DTxnRes s3DSTR = null;

		public CreditTxnRes()
		{
		}
		/// <summary>
		/// Empty-string arguments leave their fields null so those elements are omitted; the
		/// S3DTxnRes argument is stored as given.
		/// </summary>
		public CreditTxnRes(String bankAuthId, String netsAmountDeducted, String netsRiskScore, S3DTxnRes s3dTxnRes)
		{
			if (bankAuthId != "")bankAuthIdS = bankAuthId;
			if (netsAmountDeducted != "")netsAmountDeductedS = netsAmountDeducted;
			if (netsRiskScore != "")netsRiskScoreS = netsRiskScore;
			s3DSTR = s3dTxnRes;
		}

		public void setBankAuthId(String bankAuthId)
		{
			bankAuthIdS = bankAuthId;
		}
		public void setNetsAmountDeducted (String netsAmountDeducted)
		{
			netsAmountDeductedS = netsAmountDeducted;
		}
		public void setNetsRiskScore (String netsRiskScore)
		{
			netsRiskScoreS = netsRiskScore;
		}
		public void setS3dTxnRes (S3DTxnRes txnRes)
		{
			s3DSTR = txnRes;
		}

		public S3DTxnRes getS3dTxnRes()
		{
			return s3DSTR;
		}
		public String getBankAuthId()
		{
			return (bankAuthIdS == null ? "" : bankAuthIdS);
		}
		public String getNetsAmountDeducted()
		{
			return (netsAmountDeductedS == null ? "" : netsAmountDeductedS);
		}
		public String getNetsRiskScore()
		{
			return (netsRiskScoreS == null ? "" : netsRiskScoreS);
		}

	} // End of CreditTxnRes
}
