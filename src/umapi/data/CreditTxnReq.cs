/*
 * Card payment request data that XmlSerializer writes as a credit-txn-req element. Each public
 * field maps to one child element, null fields are left out, and the nested EzProtect and Secure3D
 * objects become sub-elements when set. The string getters substitute an empty string for null,
 * while getEzProtect and getS3d return the stored object or null.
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
	[XmlRoot("credit-txn-req")]
	public class CreditTxnReq
	{
		private static ILog gLogL = LogManager.GetLogger(typeof(CreditTxnReq));

		[XmlElement("cancel-url")]
		public String cancelUrlS = null;
		[XmlElement("cancel-url-params")]
		public String cancelUrlParamS = null;
		[XmlElement("card-brand")]
		public String cardBrandS = null;
		[XmlElement("card-holder-name")]
		public String cardHolderNameS = null;
		/// <summary>
		/// The element name cvv matches the name Merchant.formPayReq masks in its debug copy; if
		/// this request is serialized inside a TxnReq, renaming it would leave the value unmasked
		/// in that log.
		/// </summary>
		[XmlElement("cvv")]
		public String cvvS = null;
		[XmlElement("expiry-date")]
		public String expiryDateS = null;
		/// <summary>
		/// Written as a nested ez-protect element using EzProtect's own XML mapping; null omits it.
		/// </summary>
		[XmlElement("ez-protect")]
		public EzProtect ezEP = null; 
		[XmlElement("invoice")]
		public String invoiceS = null;
		/// <summary>
		/// The element name pan is the other name formPayReq masks when logging, so it must stay
		/// pan for that masking to apply.
		/// </summary>
		[XmlElement("pan")]
		public String panS = null;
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
		[XmlElement("payment-type")]
		public String paymentTypeS = null;
		[XmlElement("post-url")]
		public String postUrlS = null;
		[XmlElement("post-url-params")]
		public String postUrlParamsS = null;
		/// <summary>
		/// Written as a nested secure3-d element from Secure3D's own mapping; null omits it.
		/// </summary>
		[XmlElement("secure3-d")]
		public Secure3D secureS3D = null;
		[XmlElement("stan")]
		public String stanS = null;


		public CreditTxnReq()
		{
		}
		/// <summary>
		/// Each string argument equal to "" is skipped, so its field stays null and the element is
		/// omitted; ezProtect and s3d are stored as given. Example: passing "" for invoice and
		/// "123" for stan writes a stan element with 123 but no invoice element.
		/// </summary>
		public CreditTxnReq(String cancelUrl, String cancelUrlParams, String cardBrand,
							String cardHolderName, String cvv, String expiryDate, EzProtect ezProtect, String invoice,
							String pan, String param1, String param2, String param3,
							String param4, String param5, String paymentType, String postUrl, 
							String postUrlParams, Secure3D s3d, String stan)
		{
			if (cancelUrl != "")cancelUrlS = cancelUrl;
			if (cancelUrlParams != "")cancelUrlParamS = cancelUrlParams;
			if (cardBrand != "")cardBrandS = cardBrand;
			if (cardHolderName != "")cardHolderNameS = cardHolderName;
			if (cvv != "")cvvS = cvv;
			if (expiryDate != "")expiryDateS = expiryDate;
			ezEP = ezProtect;
			if (invoice != "")invoiceS = invoice;
			if (pan != "")panS = pan;
			if (param1 != "")param1S = param1;
			if (param2 != "")param2S = param2;
			if (param3 != "")param3S = param3;
			if (param4 != "")param4S = param4;
			if (param5 != "")param5S = param5;
			if (paymentType != "")paymentTypeS = paymentType;
			if (postUrl != "")postUrlS = postUrl;
			if (postUrlParams != "")postUrlParamsS = postUrlParams;
			secureS3D = s3d;
			if (stan != "")stanS = stan;
		}

		/// <summary>
		/// Setters store the value unchanged, so an empty string here produces an empty element
		/// rather than omitting it.
		/// </summary>
		public void setCancelUrl (String cancelUrl)
		{
			cancelUrlS = cancelUrl;
		}
		public void setCancelUrlParams (String cancelUrlParams)
		{
			cancelUrlParamS = cancelUrlParams;
		}
		public void setCardBrand (String cardBrand)
		{
			cardBrandS = cardBrand;
		}
		public void setCardHolderName (String cardHolderName)
		{
			cardHolderNameS = cardHolderName;
		}
		public void setCvv (String cvv)
		{
			cvvS = cvv;
		}
		public void setExpiryDate (String expiryDate)
		{
			expiryDateS = expiryDate;
		}
		public void setEzProtect(EzProtect ezProtect)
		{
			ezEP = ezProtect;
		}
		public void setInvoice (String invoice)
		{
			invoiceS = invoice;
		}
		public void setPan (String pan)
		{
			panS = pan;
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
		public void setPaymentType (String paymentType)
		{
			paymentTypeS = paymentType;
		}
		public void setPostUrl (String postUrl)
		{
			postUrlS = postUrl;
		}
		public void setPostUrlParams (String postUrlParams)
		{
			postUrlParamsS = postUrlParams;
		}
		public void setS3d (Secure3D s3d)
		{
			secureS3D = s3d;
		}
		public void setStan (String stan)
		{
			stanS = stan;
		}

		/// <summary>
		/// Object getters return null when unset, unlike the string getters below.
		/// </summary>
		public EzProtect getEzProtect()
		{
			return ezEP;
		}
		public Secure3D getS3d()
		{
			return secureS3D;
		}

		/// <summary>
		/// String getters map a null field to an empty string.
		/// </summary>
		public String getCancelUrl()
		{
			return (cancelUrlS == null ? "" : cancelUrlS);
		}
		public String getCancelUrlParams()
		{
			return (cancelUrlParamS == null ? "" : cancelUrlParamS);
		}
		public String getCardBrand()
		{
			return (cardBrandS == null ? "" : cardBrandS);
		}
		public String getCardHolderName()
		{
			return (cardHolderNameS == null ? "" : cardHolderNameS);
		}
		public String getCvv()
		{
			return (cvvS == null ? "" : cvvS);
		}
		public String getExpiryDate()
		{
			return (expiryDateS == null ? "" : expiryDateS);
		}
		public String getInvoice()
		{
			return (invoiceS == null ? "" : invoiceS);
		}
		public String getPan()
		{
			return (panS == null ? "" : panS);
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
		public String getPaymentType()
		{
			return (paymentTypeS == null ? "" : paymentTypeS);
		}
		public String getPostUrl()
		{
			return (postUrlS == null ? "" : postUrlS);
		}
		public String getPostUrlParams()
		{
			return (postUrlParamsS == null ? "" : postUrlParamsS);
		}
		public String getStan()
		{
			return (stanS == null ? "" : stanS);
		}
		
	} // End of CreditTxnReq
}
