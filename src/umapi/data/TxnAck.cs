/*
 * Represents a txn-ack message as a TxnMsg subtype that XmlSerializer maps to and from XML. It
 * holds a credit-ack or debit-ack part from TxnMsg, plus merchant and nets identifiers, references
 * and a merchant status. The constructor and setters store values as given. String getters map
 * null to an empty string, while the mid getter returns the int and the two ack getters return
 * their objects unchanged, which may be null.
 */
namespace com.torrinex.enets2.transaction.umapi.data
{
    using log4net;
    using System;
    using System.Xml.Serialization;

    [XmlRoot("txn-ack")]
    public class TxnAck : TxnMsg
    {
        private static ILog gLogL = LogManager.GetLogger(typeof(TxnAck));

        /// <summary>
        /// Read as an integer during deserialization, so non-numeric text in mid makes the read
        /// fail; when unset it is written as 0.
        /// </summary>
        [XmlElement("mid")]
        public System.Int32 nMid = 0;
        /// <summary>
        /// Null by default, in which case XmlSerializer writes no credit-ack element; the same
        /// holds for debit-ack.
        /// </summary>
        [XmlElement("credit-ack")]
        public TxnMsg.CreditAck creditCA = null;
        [XmlElement("debit-ack")]
        public TxnMsg.DebitAck debitDA = null;
        [XmlElement("merchant-cert-id")]
        public System.String merchantCertIdS = null;
        [XmlElement("merchant-txn-ref")]
        public System.String merchantTxnRefS = null;
        [XmlElement("merchant-txn-status")]
        public System.String merchantTxnStatusS = null;
        [XmlElement("nets-mid")]
        public System.String netsMidS = null;
        [XmlElement("nets-txn-ref")]
        public System.String netsTxnRefS = null;

        /// <summary>
        /// Needed by XmlSerializer, which creates the object this way and then fills the fields
        /// from the XML.
        /// </summary>
        public TxnAck () { }

        public TxnAck(TxnMsg.CreditAck creditAck, TxnMsg.DebitAck debitAck, System.String merchantCertId, System.String merchantTxnRef,
                              System.String merchantTxnStatus, System.Int32 mid, System.String netsMid, System.String netsTxnRef)
        {
            creditCA = creditAck;
            debitDA = debitAck;            
            nMid = mid;
            if (!ReferenceEquals(merchantCertIdS, "")) merchantCertIdS = merchantCertId;
            if (!ReferenceEquals(merchantTxnRefS, "")) merchantTxnRefS = merchantTxnRef;
            if (!ReferenceEquals(merchantTxnStatusS, "")) merchantTxnStatusS = merchantTxnStatus;
            if (!ReferenceEquals(netsMidS, "")) netsMidS = netsMid;
            if (!ReferenceEquals(netsTxnRefS, "")) netsTxnRefS = netsTxnRef;
        }

        #region mutator methods

        public void setCreditAck (TxnMsg.CreditAck creditAck) { creditCA = creditAck; }

        public void setDebitAck (TxnMsg.DebitAck debitAck) { debitDA = debitAck; }

        public void setMerchantCertId(System.String merchantCertId) { merchantCertIdS = merchantCertId; }

        public void setMerchantTxnRef(System.String merchantTxnRef) { merchantTxnRefS = merchantTxnRef; }

        public void setMerchantTxnStatus(System.String merchantTxnStatus) { merchantTxnStatusS = merchantTxnStatus; }

        public void setMid(System.Int32 mid) { nMid = mid; }

        public void setNetsMid(System.String netsMid) { netsMidS = netsMid; }

        public void setNetsTxnRef(System.String netsTxnRef) { netsTxnRefS = netsTxnRef; }

        #endregion

        #region accessor methods

        /// <summary>
        /// Returns the stored part as is, possibly null, unlike the string getters, so callers must
        /// check for null before using it; getDebitAck behaves the same way.
        /// </summary>
        public TxnMsg.CreditAck getCreditAck () { return this.creditCA; }

        public TxnMsg.DebitAck getDebitAck () { return this.debitDA; }

        public System.Int32 getMid() { return this.nMid; }

        public System.String getMerchantCertId() { return ((merchantCertIdS == null) ? System.String.Empty : merchantCertIdS); }

        public System.String getMerchantTxnRef() { return ((merchantTxnRefS == null) ? System.String.Empty : merchantTxnRefS); }

        public System.String getMerchantTxnStatus() { return ((merchantTxnStatusS == null) ? System.String.Empty : merchantTxnStatusS); }

        public System.String getNetsMid() { return ((netsMidS == null) ? System.String.Empty : netsMidS); }

        public System.String getNetsTxnRef() { return ((netsTxnRefS == null) ? System.String.Empty : netsTxnRefS); }

        #endregion

    }
}
