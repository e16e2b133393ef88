/*
 * Carries a debit-txn-req XML message as fifteen nullable string fields that XmlSerializer binds
 * to child elements. It follows the same null conventions as the notify type: empty constructor
 * arguments become null, null fields are omitted from the XML, setters store values unchanged, and
 * getters turn null into the empty string. Unlike DebitNotify, it is a top-level type in the
 * namespace rather than nested in TxnMsg.
 */
using log4net;
using System;
using System.Xml.Serialization;

namespace com.torrinex.enets2.transaction.umapi.data
{
    /// <summary>
    /// Sets the root element name XmlSerializer writes and expects for this type. Deserializing a
    /// document with a different root element fails.
    /// </summary>
    [XmlRoot("debit-txn-req")]
    public class DebitTxnReq
    {
        /// <summary>
        /// Only merchant-side country, zone, date and time are carried here. The bank and gateway
        /// fields exist only on DebitTxnRes and TxnMsg.DebitNotify.
        /// </summary>
        [XmlElement("merchant-country-code")]
        public String merchantCountryCodeS = null;
        [XmlElement("merchant-time-zone")]
        public String merchantTimeZoneS = null;
        [XmlElement("merchant-txn-date")]
        public String merchantTxnDateS = null;
        [XmlElement("merchant-txn-time")]
        public String merchantTxnTimeS = null;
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
        [XmlElement("retry")]
        public String retryS = null;
        /// <summary>
        /// The three str-param elements are plain strings like the rest, and nothing here checks or
        /// splits their content.
        /// </summary>
        [XmlElement("str-notify-param")]
        public String strNotifyParamS = null;
        [XmlElement("str-txn-end-param")]
        public String strTxnEndParamS = null;
        [XmlElement("str-txn-end-param2")]
        public String strTxnEndParam2S = null;
        [XmlElement("txn-type")]
        public String txnTypeS = null;
        [XmlElement("version")]
        public String versionS = null;
        private static ILog gLogL = LogManager.GetLogger(typeof(DebitTxnReq));
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object; all
        /// fields then stay null until their elements are read.
        /// </summary>
        public DebitTxnReq()
        {
        }
        /// <summary>
        /// Fifteen positional String parameters in field order. A swapped pair of arguments still
        /// compiles and lands in the wrong elements.
        /// </summary>
        public DebitTxnReq(String merchantCountryCode, String merchantTimeZone,
                String merchantTxnDate, String merchantTxnTime, String param1,
                String param2, String param3, String param4, String param5,
                String retry, String strNotifyParam, String strTxnEndParam,
                String strTxnEndParam2, String txnType, String version)
        {
            // An empty argument is skipped, so passing "" as the first argument leaves
            // merchantCountryCodeS null and no merchant-country-code element is written. A null
            // argument gives the same result.
            if (merchantCountryCode != "") merchantCountryCodeS = merchantCountryCode;
            if (merchantTimeZone != "") merchantTimeZoneS = merchantTimeZone;
            if (merchantTxnDate != "") merchantTxnDateS = merchantTxnDate;
            if (merchantTxnTime != "") merchantTxnTimeS = merchantTxnTime;
            if (param1 != "") param1S = param1;
            if (param2 != "") param2S = param2;
            if (param3 != "") param3S = param3;
            if (param4 != "") param4S = param4;
            if (param5 != "") param5S = param5;
            if (retry != "") retryS = retry;
            if (strNotifyParam != "") strNotifyParamS = strNotifyParam;
            if (strTxnEndParam != "") strTxnEndParamS = strTxnEndParam;
            if (strTxnEndParam2 != "") strTxnEndParam2S = strTxnEndParam2;
            if (txnType != "") txnTypeS = txnType;
            if (version != "") versionS = version;
        }
        //setter
        public void setMerchantCountryCode(String merchantCountryCode) { merchantCountryCodeS = merchantCountryCode; }
        /// <summary>
        /// Setters assign directly without the constructor's empty check. setMerchantTimeZone("")
        /// stores "", which is then written as an empty merchant-time-zone element instead of being
        /// omitted.
        /// </summary>
        public void setMerchantTimeZone(String merchantTimeZone) { merchantTimeZoneS = merchantTimeZone; }
        public void setMerchantTxnDate(String merchantTxnDate) { merchantTxnDateS = merchantTxnDate; }
        public void setMerchantTxnTime(String merchantTxnTime) { merchantTxnTimeS = merchantTxnTime; }
        public void setParam1(String param1) { param1S = param1; }
        public void setParam2(String param2) { param2S = param2; }
        public void setParam3(String param3) { param3S = param3; }
        public void setParam4(String param4) { param4S = param4; }
        public void setParam5(String param5) { param5S = param5; }
        public void setRetry(String retry) { retryS = retry; }
        public void setStrNotifyParam(String strNotifyParam) { strNotifyParamS = strNotifyParam; }
        public void setStrTxnEndParam(String strTxnEndParam) { strTxnEndParamS = strTxnEndParam; }
        public void setStrTxnEndParam2(String strTxnEndParam2) { strTxnEndParam2S = strTxnEndParam2; }
        public void setTxnType(String txnType) { txnTypeS = txnType; }
        public void setVersion(String version) { versionS = version; }
        //getter
        public String getMerchantCountryCode() { return (merchantCountryCodeS == null) ? "" : merchantCountryCodeS; }
        /// <summary>
        /// Getters turn null into the empty string, so an absent element and an empty one both read
        /// as "".
        /// </summary>
        public String getMerchantTimeZone() { return (merchantTimeZoneS == null) ? "" : merchantTimeZoneS; }
        public String getMerchantTxnDate() { return (merchantTxnDateS == null) ? "" : merchantTxnDateS; }
        public String getMerchantTxnTime() { return (merchantTxnTimeS == null) ? "" : merchantTxnTimeS; }
        public String getParam1() { return (param1S == null) ? "" : param1S; }
        public String getParam2() { return (param2S == null) ? "" : param2S; }
        public String getParam3() { return (param3S == null) ? "" : param3S; }
        public String getParam4() { return (param4S == null) ? "" : param4S; }
        public String getParam5() { return (param5S == null) ? "" : param5S; }
        public String getRetry() { return (retryS == null) ? "" : retryS; }
        public String getStrNotifyParam() { return (strNotifyParamS == null) ? "" : strNotifyParamS; }
        public String getStrTxnEndParam() { return (strTxnEndParamS == null) ? "" : strTxnEndParamS; }
        public String getStrTxnEndParam2() { return (strTxnEndParam2S == null) ? "" : strTxnEndParam2S; }
        public String getTxnType() { return (txnTypeS == null) ? "" : txnTypeS; }
        /// <summary>
        /// A request built without a version reads back as "" here, with no default filled in.
        /// </summary>
        public String getVersion() { return (versionS == null) ? "" : versionS; }
    }
}
