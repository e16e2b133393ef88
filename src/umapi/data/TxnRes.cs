/*
 * Holds the values of a transaction response under a txn-res root, the type that XmlSerializer
 * fills when response XML is read. Custom attributes are kept as an array of repeated elements,
 * while the constructor, setter and getter exchange them as an ArrayList. getCustomerAttribute
 * looks up one attribute by key. Some string getters turn a missing element into an empty string
 * and others return null, so callers must know which is which.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using log4net;

namespace com.torrinex.enets2.transaction.umapi.data
{
	[XmlRoot("txn-res")]
	public class TxnRes : TxnMsg
	{
		private static ILog gLogL = LogManager.GetLogger(typeof (TxnRes));

		[XmlElement("credit-txn-res")]
		public CreditTxnRes creditCTR = null;
		/// <summary>
		/// XmlElement on an array makes each entry its own custom-attribute element directly under
		/// txn-res, with no wrapping list element.
		/// </summary>
		[XmlElement("custom-attribute")]
		public CustomAttribute[] customCAA = null;
		[XmlElement("debit-txn-res")]
		public DebitTxnRes debitDTR = null;
		[XmlElement("merchant-txn-ref")]
		public string merchantTxnRefS = null;
		/// <summary>
		/// Being an int, a missing mid element leaves the value at 0, so 0 cannot be told apart
		/// from an absent value, and text that is not an integer makes deserialization throw.
		/// </summary>
		[XmlElement("mid")]
		public int nMid = 0;
		[XmlElement("nets-mid")]
		public string netsMidS = null;
		[XmlElement("nets-txn-dtm")]
		public string netsTxnDtmS = null;
		[XmlElement("nets-txn-msg")]
		public string netsTxnMsgS = null;
		[XmlElement("nets-txn-ref")]
		public string netsTxnRefS = null;
		[XmlElement("nets-txn-resp-code")]
		public string netsTxnRespCodeS = null;
		[XmlElement("nets-txn-status")]
		public string netsTxnStatusS = null;
		[XmlElement("payment-mode")]
		public string paymentModeS = null;
		[XmlElement("tid")]
		public string tidS = null;

		public TxnRes(){}

		public TxnRes( CreditTxnRes creditTxnRes, ArrayList customAttribute, DebitTxnRes debitTxnRes, string merchantTxnRef, int mid,string netsMid, string netsTxnDtm,
			string netsTxnMsg, string netsTxnRef, string netsTxnRespCode, string netsTxnStatus, string paymentMode, string tid )
		{
			creditCTR		= creditTxnRes;
			// ToArray copies the list into a new array of this type. The list must not be null,
			// and any item that is not a CustomAttribute makes it throw InvalidCastException.
			customCAA		= (CustomAttribute[])customAttribute.ToArray( typeof(CustomAttribute) );
			debitDTR		= debitTxnRes;
			nMid			= mid;

			if( merchantTxnRefS != "" )
				merchantTxnRefS = merchantTxnRef;
			if( netsMidS != "" )
				netsMidS = netsMid;
			if( netsTxnDtmS != "" )
				netsTxnDtmS = netsTxnDtm;
			if( netsTxnMsgS != "" )
				netsTxnMsgS = netsTxnMsg;
			if( netsTxnRefS != "" )
				netsTxnRefS = netsTxnRef;
			if( netsTxnRespCodeS != "" )
				netsTxnRespCodeS = netsTxnRespCode;
			if( netsTxnStatusS != "" )
				netsTxnStatusS = netsTxnStatus;
			if( paymentModeS != "" )
				paymentModeS = paymentMode;
			if( tidS != "" )
				tidS = tid;
		}
		
		public void setCreditTxnRes( CreditTxnRes creditTxnRes )
		{ creditCTR	= creditTxnRes; }

		/// <summary>
		/// The list is copied, so later changes to the caller's ArrayList do not reach this
		/// response.
		/// </summary>
		public void setCustomAttribute( ArrayList customAttribute )
		{ customCAA	= (CustomAttribute[])customAttribute.ToArray( typeof(CustomAttribute) ); }

		public void setDebitTxnRes( DebitTxnRes debitTxnRes )
		{ debitDTR	= debitTxnRes; }

		public void setMerchantTxnRef( string merchantTxnRef )
		{ merchantTxnRefS	= merchantTxnRef; }

		public void setMid( int mid )
		{ nMid	= mid; }	

		public void setNetsMid( string netsMid )
		{ netsMidS	= netsMid; }

		public void setNetsTxnDtm( string netsTxnDtm )
		{ netsTxnDtmS	= netsTxnDtm; }

		public void setNetsTxnMsg( string netsTxnMsg )
		{ netsTxnMsgS	= netsTxnMsg; }

		public void setNetsTxnRef( string netsTxnRef )
		{ netsTxnRefS	= netsTxnRef; }

		public void setNetsTxnRespCode( string netsTxnRespCode )
		{ netsTxnRespCodeS	= netsTxnRespCode; }

		public void setNetsTxnStatus( string netsTxnStatus )
		{ netsTxnStatusS	= netsTxnStatus; }

		public void setPaymentMode( string paymentMode )
		{ paymentModeS	= paymentMode; }

		public void setTid( string tid )
		{ tidS	= tid; }

		/// <summary>
		/// Returns null, not an empty list, when no attributes were set or read.
		/// </summary>
		public ArrayList getCustomAttribute()
		{
			if( customCAA == null )
				return null;

			// Adapter wraps the array without copying it. Replacing an item through the returned
			// list changes this response, and Add or Remove throws because an array has a fixed
			// size.
			ArrayList customAttribute	= ArrayList.Adapter( customCAA );

			return customAttribute;
		}

		public CreditTxnRes getCreditTxnRes()
		{ return creditCTR; }

		public DebitTxnRes getDebitTxnRes()
		{ return debitDTR; }

		public int getMid()
		{ return nMid; }

		/// <summary>
		/// Scans the array in order and returns the value of the first entry whose key equals the
		/// given key. For keys a, b, a and key a, the first a's value is returned and the later one
		/// is never reached. It returns an empty string when nothing matches or no array is set.
		/// </summary>
		public string getCustomerAttribute( string key )
		{
			string value	= "";

			if( customCAA != null )
			{
				for( int i=0;i<customCAA.Length;i++ )
					if( customCAA[i].getKey().Equals( key ) )
						return customCAA[i].getValue();
			}

			return value;
		}
		/// <summary>
		/// This getter and the next three, like getTid, return an empty string for a missing
		/// element.
		/// </summary>
		public string getMerchantTxnRef()
		{ return (merchantTxnRefS==null) ? "" : merchantTxnRefS; }

		public string getNetsMid()
		{ return (netsMidS==null) ? "" : netsMidS; }

		public string getNetsTxnDtm()
		{ return (netsTxnDtmS==null) ? "" : netsTxnDtmS; }

		public string getNetsTxnMsg()
		{
			if(netsTxnMsgS!=null)
				return netsTxnMsgS;
			else
				return "";
		}

		/// <summary>
		/// This getter and the next three return null when the element was absent.
		/// </summary>
		public string getNetsTxnRef()
		{ return netsTxnRefS; }

		public string getNetsTxnRespCode()
		{ return netsTxnRespCodeS; }

		public string getNetsTxnStatus()
		{ return netsTxnStatusS; }

		public string getPaymentMode()
		{ return paymentModeS; }

		public string getTid()
		{ return (tidS==null) ? "" : tidS; }
	}
}
