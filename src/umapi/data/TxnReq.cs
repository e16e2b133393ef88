/*
 * Holds the values of a transaction request under a txn-req root, so that XmlSerializer can write
 * it to XML and read it back. Each public field maps to the child element named in its attribute,
 * and XmlSerializer leaves null fields out of the output. Callers fill it either through the full
 * constructor or through the parameterless one followed by setters. They read it back through
 * getters that return the stored values.
 */
using System.Xml.Serialization;
using log4net;

namespace com.torrinex.enets2.transaction.umapi.data
{
	[XmlRoot("txn-req")]
	public class TxnReq : TxnMsg
	{
		private static ILog gLogL = LogManager.GetLogger(typeof (TxnReq));

		/// <summary>
		/// Every value here is a string, including the amount and the date-time, so nothing is
		/// parsed or formatted and the text goes into the XML exactly as given.
		/// </summary>
		[XmlElement("client-type")]
		public string clientTypeS = null;
		/// <summary>
		/// The credit and debit sub-requests are independent fields: either, both or neither may be
		/// set, and each appears as a nested element only when it is not null.
		/// </summary>
		[XmlElement("credit-txn-req")]
		public CreditTxnReq creditCTR = null;
		[XmlElement("currency-code")]
		public string currencyCodeS = null;
		[XmlElement("debit-txn-req")]
		public DebitTxnReq debitDTR = null;
		[XmlElement("failure-url")]
		public string failureUrlS = null;
		[XmlElement("failure-url-params")]
		public string failureUrlParamsS = null;
		[XmlElement("merchant-cert-id")]
		public string merchantCertIdS = null;
		[XmlElement("merchant-txn-dtm")]
		public string merchantTxnDtmS = null;
		[XmlElement("merchant-txn-ref")]
		public string merchantTxnRefS = null;
		[XmlElement("nets-mid")]
		public string netsMidS = null;
		[XmlElement("notify-url")]
		public string notifyUrlS = null;
		[XmlElement("notify-url-params")]
		public string notifyUrlParamsS = null;
		[XmlElement("payment-mode")]
		public string paymentModeS = null;
		[XmlElement("submission-mode")]
		public string submissionModeS = null;
		[XmlElement("success-url")]
		public string successUrlS = null;
		[XmlElement("success-url-params")]
		public string successUrlParamsS = null;
		[XmlElement("tid")]
		public string tidS = null;
		/// <summary>
		/// The amount is plain text, so its format and units are whatever the caller supplies.
		/// </summary>
		[XmlElement("txn-amount")]
		public string txnAmountS = null;

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to create the object while
		/// deserializing; every field stays null until it is set or read from XML.
		/// </summary>
		public TxnReq(){}

		/// <summary>
		/// Parameters follow the alphabetical order of the element names, which matches the field
		/// order. Most of them are strings, so swapping two still compiles and quietly puts a value
		/// into the wrong element.
		/// </summary>
		public TxnReq( string clientType, CreditTxnReq creditTxnReq, string currencyCode, DebitTxnReq debitTxnReq, string failureUrl, string failureUrlParams, string merchantCertId, string merchantTxnDtm,
			string merchantTxnRef, string netsMid, string notifyUrl, string notifyUrlParams, string paymentMode, string submissionMode, string successUrl, string successUrlParams, string tid, string txnAmount )
		{
			// The nested requests are kept as the same references, so later changes to those
			// objects show up in this request's XML.
			creditCTR		= creditTxnReq;
			debitDTR		= debitTxnReq;

			if( clientTypeS != "" )
				clientTypeS = clientType;
			if( currencyCodeS != "" )
				currencyCodeS = currencyCode;
			if( failureUrlS != "" )
				failureUrlS = failureUrl;
			if( failureUrlParamsS != "" )
				failureUrlParamsS = failureUrlParams;
			if( merchantCertIdS != "" )
				merchantCertIdS = merchantCertId;
			if( merchantTxnDtmS != "" )
				merchantTxnDtmS = merchantTxnDtm;
			if( merchantTxnRefS != "" )
				merchantTxnRefS = merchantTxnRef;
			if( netsMidS != "" )
				netsMidS = netsMid;
			if( notifyUrlS != "" )
				notifyUrlS = notifyUrl;
			if( notifyUrlParamsS != "" )
				notifyUrlParamsS = notifyUrlParams;
			if( paymentModeS != "" )
				paymentModeS = paymentMode;
			if( submissionModeS != "" )
				submissionModeS = submissionMode;
			if( successUrlS != "" )
				successUrlS = successUrl;
			if( successUrlParamsS != "" )
				successUrlParamsS = successUrlParams;
			if( tidS != "" )
				tidS = tid;
			if( txnAmountS != "" )
				txnAmountS = txnAmount;

		}

		/// <summary>
		/// The setters overwrite the field with no checks. Passing null drops the element from the
		/// next serialization, while an empty string still produces an empty element.
		/// </summary>
		public void setClientType( string clientType )
		{ clientTypeS = clientType; }

		public void setCreditTxnReq( CreditTxnReq creditTxnReq )
		{ creditCTR = creditTxnReq; }

		public void setCurrencyCode( string currencyCode )
		{ currencyCodeS = currencyCode; }

		public void setDebitTxnReq( DebitTxnReq debitTxnReq )
		{ debitDTR = debitTxnReq; }

		public void setFailureUrl( string failureUrl )
		{ failureUrlS = failureUrl; }

		public void setFailureUrlParams( string failureUrlParams )
		{ failureUrlParamsS = failureUrlParams; }

		public void setMerchantCertId( string merchantCertId )
		{ merchantCertIdS = merchantCertId; }

		public void setMerchantTxnDtm( string merchantTxnDtm )
		{ merchantTxnDtmS = merchantTxnDtm; }

		public void setMerchantTxnRef( string merchantTxnRef )
		{ merchantTxnRefS = merchantTxnRef; }

		public void setNetsMid( string netsMid )
		{ netsMidS = netsMid; }

		public void setNotifyUrl( string notifyUrl )
		{ notifyUrlS = notifyUrl; }

		public void setNotifyUrlParams( string notifyUrlParams )
		{ notifyUrlParamsS = notifyUrlParams; }

		public void setPaymentMode( string paymentMode )
		{ paymentModeS = paymentMode; }

		public void setSubmissionMode( string submissionMode )
		{ submissionModeS = submissionMode; }

		public void setSuccessUrl( string successUrl )
		{ successUrlS = successUrl; }

		public void setSuccessUrlParams( string successUrlParams )
		{ successUrlParamsS = successUrlParams; }

		public void setTid( string tid )
		{ tidS = tid; }

		public void setTxnAmount( string txnAmount )
		{ txnAmountS = txnAmount; }

		/// <summary>
		/// The getters above getTid return the stored value as is, which is null when the field was
		/// never set or the element was missing from the XML.
		/// </summary>
		public CreditTxnReq getCreditTxnReq()
		{ return creditCTR; }

		public DebitTxnReq getDebitTxnReq()
		{ return debitDTR; }

		public string getCurrencyCode()
		{ return currencyCodeS; }

		public string getFailureUrl()
		{ return failureUrlS; }

		public string getFailureUrlParams()
		{ return failureUrlParamsS; }

		public string getMerchantCertId()
		{ return merchantCertIdS; }

		public string getMerchantTxnDtm()
		{ return merchantTxnDtmS; }

		public string getMerchantTxnRef()
		{ return merchantTxnRefS; }

		public string getNetsMid()
		{ return netsMidS; }

		public string getNotifyUrl()
		{ return notifyUrlS; }

		public string getNotifyUrlParams()
		{ return notifyUrlParamsS; }

		public string getPaymentMode()
		{ return paymentModeS; }

		public string getSubmissionMode()
		{ return submissionModeS; }

		public string getSuccessUrl()
		{ return successUrlS; }

		public string getSuccessUrlParams()
		{ return successUrlParamsS; }	

		/// <summary>
		/// In this class only getTid turns null into an empty string, so callers can use the
		/// terminal id without a null check.
		/// </summary>
		public string getTid()
		{ return (tidS==null) ? "" : tidS; }

		public string getTxnAmount()
		{ return txnAmountS; }
	}
}
