/*
 * Represents a txn-notify message, a TxnMsg subtype that XmlSerializer maps to and from XML. It
 * carries credit-notify and debit-notify parts plus merchant and nets references, timestamps,
 * status, payment and submission modes, tid, currency and amount. Every value except mid and the
 * two notify parts is kept as raw element text, with no parsing or checks, so dates and the amount
 * reach callers exactly as sent. The constructor fills every field at once, and each setter
 * changes one. String getters turn null into an empty string, while the notify getters may return
 * null.
 */
namespace com.torrinex.enets2.transaction.umapi.data
{
    using log4net;
    using System;
    using System.Xml.Serialization; 

    [XmlRoot("txn-notify")]
    public class TxnNotify : TxnMsg
    {
        private static ILog gLogL = LogManager.GetLogger(typeof(TxnNotify));

        /// <summary>
        /// Parsed as an int on deserialization, so non-numeric text in mid makes the read fail; if
        /// left unset it serializes as 0.
        /// </summary>
        [XmlElement("mid")]
        public System.Int32 nMid = 0;
        /// <summary>
        /// A null notify part is left out of the written XML, so a message may carry credit-notify,
        /// debit-notify, both or neither.
        /// </summary>
        [XmlElement("credit-notify")]
        public TxnMsg.CreditNotify creditCN = null;
        [XmlElement("currency-code")]
        public System.String currencyCodeS = null;
        [XmlElement("debit-notify")]
        public TxnMsg.DebitNotify debitDN = null;
        [XmlElement("merchant-cert-id")]
        public System.String merchantCertIdS = null;
        /// <summary>
        /// Kept as the text received; no date parsing happens here, so a malformed value is stored
        /// without any error. The same holds for nets-txn-dtm.
        /// </summary>
        [XmlElement("merchant-txn-dtm")]
        public System.String merchantTxnDtmS = null;
        [XmlElement("merchant-txn-ref")]
        public System.String merchantTxnRefS = null;        
        [XmlElement("nets-mid")]
        public System.String netsMidS = null;
        [XmlElement("nets-txn-dtm")]
        public System.String netsTxnDtmS = null;
        [XmlElement("nets-txn-ref")]
        public System.String netsTxnRefS = null;
        [XmlElement("nets-txn-status")]
        public System.String netsTxnStatusS = null;
        [XmlElement("payment-mode")]
        public System.String paymentModeS = null;
        [XmlElement("submission-mode")]
        public System.String submissionModeS = null;
        [XmlElement("tid")]
        public System.String tidS = null;
        /// <summary>
        /// The amount is a string, not a number, so it keeps its exact text, leading zeros
        /// included, and no arithmetic or range check applies here.
        /// </summary>
        [XmlElement("txn-amount")]
        public System.String txnAmountS = null;

        /// <summary>
        /// Required by XmlSerializer; the string and notify fields start null and mid starts at 0.
        /// </summary>
        public TxnNotify() { }

        /// <summary>
        /// The argument order differs from the field order: mid sits between merchantTxnRef and
        /// netsMid, and the two notify parts come first and third, so positional calls must follow
        /// this signature exactly.
        /// </summary>
        public TxnNotify(TxnMsg.CreditNotify creditNotify, System.String currencyCode, TxnMsg.DebitNotify debitNotify, System.String merchantCertId, System.String merchantTxnDtm,
                            System.String merchantTxnRef, System.Int32 mid, System.String netsMid, System.String netsTxnDtm, System.String netsTxnRef, System.String netsTxnStatus, System.String paymentMode, 
                            System.String submissionMode, System.String tid, System.String txnAmount)
        {
            creditCN = creditNotify;
            debitDN = debitNotify;
            nMid = mid;
            if (!ReferenceEquals(currencyCodeS, "")) currencyCodeS = currencyCode;
            if (!ReferenceEquals(merchantCertIdS, "")) merchantCertIdS = merchantCertId;
            if (!ReferenceEquals(merchantTxnDtmS, "")) merchantTxnDtmS = merchantTxnDtm;
            if (!ReferenceEquals(merchantTxnRefS, "")) merchantTxnRefS = merchantTxnRef;
            if (!ReferenceEquals(netsMidS, "")) netsMidS = netsMid;
            if (!ReferenceEquals(netsTxnDtmS, "")) netsTxnDtmS = netsTxnDtm;
            if (!ReferenceEquals(netsTxnRefS, "")) netsTxnRefS = netsTxnRef;
            if (!ReferenceEquals(netsTxnStatusS, "")) netsTxnStatusS = netsTxnStatus;
            if (!ReferenceEquals(paymentModeS, "")) paymentModeS = paymentMode;
            if (!ReferenceEquals(submissionModeS, "")) submissionModeS = submissionMode;
            if (!ReferenceEquals(tidS, "")) tidS = tid;
            if (!ReferenceEquals(txnAmountS, "")) txnAmountS = txnAmount;
        }

        #region mutator methods

        public void setCreditNotify (TxnMsg.CreditNotify creditNotify) { creditCN = creditNotify; }

        public void setCurrencyCode (System.String currencyCode) { currencyCodeS = currencyCode; }

        public void setDebitNotify (TxnMsg.DebitNotify debitNotify) { debitDN = debitNotify; }

        public void setMerchantCertId (System.String merchantCertId) { merchantCertIdS = merchantCertId; }

        public void setMerchantTxnDtm (System.String merchantTxnDtm) { merchantTxnDtmS = merchantTxnDtm; }

        public void setMerchantTxnRef(System.String merchantTxnRef) { merchantTxnRefS = merchantTxnRef; }

        public void setMid(System.Int32 mid) { nMid = mid; }

        public void setNetsMid(System.String netsMid) { netsMidS = netsMid; }

        public void setNetsTxnDtm(System.String netsTxnDtm) { netsTxnDtmS = netsTxnDtm; }

        public void setNetsTxnRef(System.String netsTxnRef) { netsTxnRefS = netsTxnRef; }

        public void setNetsTxnStatus(System.String netsTxnStatus) { netsTxnStatusS = netsTxnStatus; }

        public void setPaymentMode(System.String paymentMode) { paymentModeS = paymentMode; }

        public void setSubmissionMode(System.String submissionMode) { submissionModeS = submissionMode; }

        public void setTid(System.String tid) { tidS = tid; }

        public void setTxnAmount(System.String txnAmount) { txnAmountS = txnAmount; }

        #endregion

        #region accessor methods

        /// <summary>
        /// Returns the part as stored, possibly null, unlike the string getters; getDebitNotify
        /// behaves the same way.
        /// </summary>
        public TxnMsg.CreditNotify getCreditNotify () { return this.creditCN; }

        public TxnMsg.DebitNotify getDebitNotify () { return this.debitDN; }

        public System.Int32 getMid() { return this.nMid; }

        /// <summary>
        /// Null becomes an empty string, so callers can compare or concatenate without a null
        /// check.
        /// </summary>
        public System.String getCurrencyCode() { return ((currencyCodeS == null) ? System.String.Empty : currencyCodeS); }

        public System.String getMerchantCertId() { return ((merchantCertIdS == null) ? System.String.Empty : merchantCertIdS); }

        public System.String getMerchantTxnDtm() { return ((merchantTxnDtmS == null) ? System.String.Empty : merchantTxnDtmS); }

        public System.String getMerchantTxnRef() { return ((merchantTxnRefS == null) ? System.String.Empty : merchantTxnRefS); }
        
        public System.String getNetsMid() { return ((netsMidS == null) ? System.String.Empty : netsMidS); }

        public System.String getNetsTxnDtm() { return ((netsTxnDtmS == null) ? System.String.Empty : netsTxnDtmS); }

        public System.String getNetsTxnRef() { return ((netsTxnRefS == null) ? System.String.Empty : netsTxnRefS); }

        public System.String getNetsTxnStatus() { return ((netsTxnStatusS == null) ? System.String.Empty : netsTxnStatusS); }

        public System.String getPaymentMode() { return ((paymentModeS == null) ? System.String.Empty : paymentModeS); }

        public System.String getSubmissionMode() { return ((submissionModeS == null) ? System.String.Empty : submissionModeS); }

        public System.String getTid() { return ((tidS == null) ? System.String.Empty : tidS); }

        /// <summary>
        /// Returns the raw amount text, or an empty string when it is absent; nothing in this class
        /// converts it to a number.
        /// </summary>
        public System.String getTxnAmount() { return ((txnAmountS == null) ? System.String.Empty : txnAmountS); }

        #endregion
    }
}
