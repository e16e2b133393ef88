/*
 * Holds the purchase-xid, tx-cavv, tx-eci and tx-status values of a secure3-d element as strings.
 * They are set through the constructor or setters and read back through getters that never return
 * null.
 */
namespace com.torrinex.enets2.transaction.umapi.data
{
    using log4net;
    using System;
    using System.Xml.Serialization;

    [XmlRoot("secure3-d")]
    public class Secure3D
    {
        /// <summary>
        /// Null fields are left out when XmlSerializer writes the element, so an unset value
        /// produces no child element at all.
        /// </summary>
        [XmlElement("purchase-xid")]
        public System.String purchaseXidS = null;
        [XmlElement("tx-cavv")]
        public System.String txCavvS = null;
        [XmlElement("tx-eci")]
        public System.String txEciS = null;
        [XmlElement("tx-status")]
        public System.String txStatusS = null;

        private static ILog gLogL = LogManager.GetLogger(typeof(Secure3D));

        /// <summary>
        /// Required by XmlSerializer; all fields start null.
        /// </summary>
        public Secure3D() { }

        public Secure3D(System.String purchaseXid, System.String txCavv, System.String txEci, System.String txStatus)
        {
            if (!ReferenceEquals(purchaseXidS, "")) purchaseXidS = purchaseXid;
            if (!ReferenceEquals(txCavvS, "")) txCavvS = txCavv;
            if (!ReferenceEquals(txEciS, "")) txEciS = txEci;
            if (!ReferenceEquals(txStatusS, "")) txStatusS = txStatus;
        }

        #region mutator methods

        public void setPurchaseXid(System.String purchaseXid) { purchaseXidS = purchaseXid; }

        public void setTxCavv(System.String txCavv) { txCavvS = txCavv; }

        public void setTxEci(System.String txEci) { txEciS = txEci; }

        public void setTxStatus(System.String txStatus) { txStatusS = txStatus; }

        #endregion

        #region accessor methods

        /// <summary>
        /// Null reads back as an empty string, so a missing element and an empty one look the same
        /// to callers.
        /// </summary>
        public System.String getPurchaseXid() { return ((purchaseXidS == null) ? System.String.Empty : purchaseXidS); }

        public System.String getTxCavv() { return ((txCavvS == null) ? System.String.Empty : txCavvS); }

        public System.String getTxEci() { return ((txEciS == null) ? System.String.Empty : txEciS); }

        public System.String getTxStatus() { return ((txStatusS == null) ? System.String.Empty : txStatusS); }

        #endregion
    }
}
