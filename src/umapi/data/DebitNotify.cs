/*
 * Holds a debit-notify XML message as nullable string fields that XmlSerializer binds one-to-one
 * to child elements. The class is nested inside the partial class TxnMsg, so outside code names it
 * TxnMsg.DebitNotify. Data comes in through deserialization using the parameterless constructor,
 * through the positional constructor, or field by field through the setters, and goes out through
 * serialization or the getters. Null marks an absent element: the positional constructor turns
 * empty arguments into null, XmlSerializer leaves null string fields out of the XML, and the
 * getters turn null back into the empty string.
 */
using log4net;
using System;
using System.Xml.Serialization;

namespace com.torrinex.enets2.transaction.umapi.data
{
    public partial class TxnMsg {
    /// <summary>
    /// XmlRoot names the document element when this type is the top-level object being serialized
    /// or deserialized. Deserializing a document whose root element has any other name throws
    /// instead of filling the fields.
    /// </summary>
    [XmlRoot("debit-notify")]
    public class DebitNotify
    {
        /// <summary>
        /// Every field starts as null. An element missing from incoming XML leaves its field null
        /// after deserialization, while an empty element such as an empty bank-id gives the empty
        /// string. The getters report both cases as the empty string.
        /// </summary>
        [XmlElement("bank-id")]
        public String bankIdS = null;
        [XmlElement("bank-ref-code")]
        public String bankRefCodeS = null;
        [XmlElement("bank-remarks")]
        public String bankRemarksS = null;
        [XmlElement("bank-status")]
        public String bankStatusS = null;
        [XmlElement("bank-time-zone")]
        public String bankTimeZoneS = null;
        [XmlElement("bank-txn-date")]
        public String bankTxnDateS = null;
        [XmlElement("bank-txn-time")]
        public String bankTxnTimeS = null;
        /// <summary>
        /// Exchange rates and amounts are kept as raw text and are not parsed here, so the digits
        /// and separators the sender used come back out unchanged when the object is serialized
        /// again.
        /// </summary>
        [XmlElement("func-dest-exchange-rate")]
        public String funcDestExchangeRateS = null;
        [XmlElement("gw-status")]
        public String gwStatusS = null;
        [XmlElement("gw-time-zone")]
        public String gwTimeZoneS = null;
        /// <summary>
        /// gw-status, gw-txn-code and tid exist here but have no field on DebitTxnRes, so code that
        /// copies between the two types has to source these three elsewhere or leave them null.
        /// </summary>
        [XmlElement("gw-txn-code")]
        public String gwTxnCodeS = null;
        [XmlElement("gw-txn-date")]
        public String gwTxnDateS = null;
        [XmlElement("gw-txn-time")]
        public String gwTxnTimeS = null;
        [XmlElement("gw-value-date")]
        public String gwValueDateS = null;
        /// <summary>
        /// The param fields run from 1 to 5 and then from 11 to 15. Elements param6 to param10 have
        /// no field, so XmlSerializer's default handling skips them when reading.
        /// </summary>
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
        [XmlElement("param11")]
        public String param11S = null;
        [XmlElement("param12")]
        public String param12S = null;
        [XmlElement("param13")]
        public String param13S = null;
        [XmlElement("param14")]
        public String param14S = null;
        [XmlElement("param15")]
        public String param15S = null;
        [XmlElement("retry")]
        public String retryS = null;
        [XmlElement("src-func-exchange-rate")]
        public String srcFuncExchangeRateS = null;
        [XmlElement("tid")]
        public String tidS = null;
        [XmlElement("txn-dest-amt")]
        public String txnDestAmtS = null;
        [XmlElement("txn-dest-currency-code")]
        public String txnDestCurrencyCodeS = null;
        /// <summary>
        /// XmlSerializer matches element names exactly, so this one stays spelled fun even though
        /// the neighbouring amount element uses func. Changing either spelling stops that element
        /// from binding.
        /// </summary>
        [XmlElement("txn-fun-currency-code")]
        public String txnFunCurrencyCodeS = null;
        [XmlElement("txn-func-amt")]
        public String txnFuncAmtS = null;
        [XmlElement("txn-src-amt")]
        public String txnSrcAmtS = null;
        [XmlElement("txn-src-currency-code")]
        public String txnSrcCurrencyCodeS = null;
        [XmlElement("version")]
        public String versionS = null;
        private static ILog gLogL = LogManager.GetLogger(typeof(DebitNotify));
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object before it
        /// assigns the fields it finds. Without it, building a serializer for this type fails.
        /// </summary>
        public DebitNotify()
        {
        }
        /// <summary>
        /// Takes all 34 values by position, in the same order as the fields are declared. Because
        /// every parameter is a String, swapping two arguments still compiles and silently puts the
        /// values into the wrong elements.
        /// </summary>
        public DebitNotify(String bankId, String bankRefCode,
                String bankRemarks, String bankStatus, String bankTimeZone,
                String bankTxnDate, String bankTxnTime,
                String funcDestExchangeRate, String gwStatus,
                String gwTimeZone, String gwTxnCode, String gwTxnDate,
                String gwTxnTime, String gwValueDate, String param1,
                String param2, String param3, String param4, String param5,
                String param11, String param12, String param13,
                String param14, String param15, String retry,
                String srcFuncExchangeRate, String tid, String txnDestAmt,
                String txnDestCurrencyCode, String txnFunCurrencyCode,
                String txnFuncAmt, String txnSrcAmt, String txnSrcCurrencyCode,
                String version)
        {
            // The C# string != operator compares contents, so only an argument equal to the empty
            // string is skipped, and its field keeps its initial null. For example, bankId ""
            // leaves bankIdS null and no bank-id element is written. A null argument is assigned
            // as-is and ends in the same null state.
            if (bankId != "") bankIdS = bankId;
            if (bankRefCode != "") bankRefCodeS = bankRefCode;
            if (bankRemarks != "") bankRemarksS = bankRemarks;
            if (bankStatus != "") bankStatusS = bankStatus;
            if (bankTimeZone != "") bankTimeZoneS = bankTimeZone;
            if (bankTxnDate != "") bankTxnDateS = bankTxnDate;
            if (bankTxnTime != "") bankTxnTimeS = bankTxnTime;
            if (funcDestExchangeRate != "") funcDestExchangeRateS = funcDestExchangeRate;
            if (gwStatus != "") gwStatusS = gwStatus;
            if (gwTimeZone != "") gwTimeZoneS = gwTimeZone;
            if (gwTxnCode != "") gwTxnCodeS = gwTxnCode;
            if (gwTxnDate != "") gwTxnDateS = gwTxnDate;
            if (gwTxnTime != "") gwTxnTimeS = gwTxnTime;
            if (gwValueDate != "") gwValueDateS = gwValueDate;
            if (param1 != "") param1S = param1;
            if (param2 != "") param2S = param2;
            if (param3 != "") param3S = param3;
            if (param4 != "") param4S = param4;
            if (param5 != "") param5S = param5;
            if (param11 != "") param11S = param11;
            if (param12 != "") param12S = param12;
            if (param13 != "") param13S = param13;
            if (param14 != "") param14S = param14;
            if (param15 != "") param15S = param15;
            if (retry != "") retryS = retry;
            if (srcFuncExchangeRate != "") srcFuncExchangeRateS = srcFuncExchangeRate;
            if (tid != "") tidS = tid;
            if (txnDestAmt != "") txnDestAmtS = txnDestAmt;
            if (txnDestCurrencyCode != "") txnDestCurrencyCodeS = txnDestCurrencyCode;
            if (txnFunCurrencyCode != "") txnFunCurrencyCodeS = txnFunCurrencyCode;
            if (txnFuncAmt != "") txnFuncAmtS = txnFuncAmt;
            if (txnSrcAmt != "") txnSrcAmtS = txnSrcAmt;
            if (txnSrcCurrencyCode != "") txnSrcCurrencyCodeS = txnSrcCurrencyCode;
            if (version != "") versionS = version;
        }
        //setter
        public void setBankId(String bankId) { bankIdS = bankId; }
        /// <summary>
        /// Setters store the argument unchanged, unlike the constructor. setBankRefCode("") keeps
        /// "" and is written as an empty bank-ref-code element, whereas setBankRefCode(null) drops
        /// the element from the XML.
        /// </summary>
        public void setBankRefCode(String bankRefCode) { bankRefCodeS = bankRefCode; }
        public void setBankRemarks(String bankRemarks) { bankRemarksS = bankRemarks; }
        public void setBankStatus(String bankStatus) { bankStatusS = bankStatus; }
        public void setBankTimeZone(String bankTimeZone) { bankTimeZoneS = bankTimeZone; }
        public void setBankTxnDate(String bankTxnDate) { bankTxnDateS = bankTxnDate; }
        public void setBankTxnTime(String bankTxnTime) { bankTxnTimeS = bankTxnTime; }
        public void setFuncDestExchangeRate(String funcDestExchangeRate) { funcDestExchangeRateS = funcDestExchangeRate; }
        public void setGwStatus(String gwStatus) { gwStatusS = gwStatus; }
        public void setGwTimeZone(String gwTimeZone) { gwTimeZoneS = gwTimeZone; }
        public void setGwTxnCode(String gwTxnCode) { gwTxnCodeS = gwTxnCode; }
        public void setGwTxnDate(String gwTxnDate) { gwTxnDateS = gwTxnDate; }
        public void setGwTxnTime(String gwTxnTime) { gwTxnTimeS = gwTxnTime; }
        public void setGwValueDate(String gwValueDate) { gwValueDateS = gwValueDate; }
        public void setParam1(String param1) { param1S = param1; }
        public void setParam2(String param2) { param2S = param2; }
        public void setParam3(String param3) { param3S = param3; }
        public void setParam4(String param4) { param4S = param4; }
        public void setParam5(String param5) { param5S = param5; }
        public void setParam11(String param11) { param11S = param11; }
        public void setParam12(String param12) { param12S = param12; }
        public void setParam13(String param13) { param13S = param13; }
        public void setParam14(String param14) { param14S = param14; }
        public void setParam15(String param15) { param15S = param15; }
        /// <summary>
        /// retry is plain text like every other field, so no number check or increment happens here
        /// and the caller supplies the whole value.
        /// </summary>
        public void setRetry(String retry) { retryS = retry; }
        public void setSrcFuncExchangeRate(String srcFuncExchangeRate) { srcFuncExchangeRateS = srcFuncExchangeRate; }
        public void setTid(String tid) { tidS = tid; }
        public void setTxnDestAmt(String txnDestAmt) { txnDestAmtS = txnDestAmt; }
        public void setTxnDestCurrencyCode(String txnDestCurrencyCode) { txnDestCurrencyCodeS = txnDestCurrencyCode; }
        public void setTxnFunCurrencyCode(String txnFunCurrencyCode) { txnFunCurrencyCodeS = txnFunCurrencyCode; }
        public void setTxnFuncAmt(String txnFuncAmt) { txnFuncAmtS = txnFuncAmt; }
        public void setTxnSrcAmt(String txnSrcAmt) { txnSrcAmtS = txnSrcAmt; }
        public void setTxnSrcCurrencyCode(String txnSrcCurrencyCode) { txnSrcCurrencyCodeS = txnSrcCurrencyCode; }
        public void setVersion(String version) { versionS = version; }
        //getter
        public String getBankId() { return (bankIdS == null) ? "" : bankIdS; }
        /// <summary>
        /// Getters return the empty string for a null field, so callers never receive null but also
        /// cannot tell an absent element from an empty one. getBankRefCode returns "" both after
        /// the constructor received "" and after setBankRefCode("").
        /// </summary>
        public String getBankRefCode() { return (bankRefCodeS == null) ? "" : bankRefCodeS; }
        public String getBankRemarks() { return (bankRemarksS == null) ? "" : bankRemarksS; }
        public String getBankStatus() { return (bankStatusS == null) ? "" : bankStatusS; }
        public String getBankTimeZone() { return (bankTimeZoneS == null) ? "" : bankTimeZoneS; }
        public String getBankTxnDate() { return (bankTxnDateS == null) ? "" : bankTxnDateS; }
        public String getBankTxnTime() { return (bankTxnTimeS == null) ? "" : bankTxnTimeS; }
        public String getFuncDestExchangeRate() { return (funcDestExchangeRateS == null) ? "" : funcDestExchangeRateS; }
        public String getGwStatus() { return (gwStatusS == null) ? "" : gwStatusS; }
        public String getGwTimeZone() { return (gwTimeZoneS == null) ? "" : gwTimeZoneS; }
        public String getGwTxnCode() { return (gwTxnCodeS == null) ? "" : gwTxnCodeS; }
        public String getGwTxnDate() { return (gwTxnDateS == null) ? "" : gwTxnDateS; }
        public String getGwTxnTime() { return (gwTxnTimeS == null) ? "" : gwTxnTimeS; }
        public String getGwValueDate() { return (gwValueDateS == null) ? "" : gwValueDateS; }
        public String getParam1() { return (param1S == null) ? "" : param1S; }
        public String getParam2() { return (param2S == null) ? "" : param2S; }
        public String getParam3() { return (param3S == null) ? "" : param3S; }
        public String getParam4() { return (param4S == null) ? "" : param4S; }
        public String getParam5() { return (param5S == null) ? "" : param5S; }
        public String getParam11() { return (param11S == null) ? "" : param11S; }
        public String getParam12() { return (param12S == null) ? "" : param12S; }
        public String getParam13() { return (param13S == null) ? "" : param13S; }
        public String getParam14() { return (param14S == null) ? "" : param14S; }
        public String getParam15() { return (param15S == null) ? "" : param15S; }
        public String getRetry() { return (retryS == null) ? "" : retryS; }
        public String getSrcFuncExchangeRate() { return (srcFuncExchangeRateS == null) ? "" : srcFuncExchangeRateS; }
        /// <summary>
        /// getTid has no counterpart on DebitTxnRes, which carries no tid field.
        /// </summary>
        public String getTid() { return (tidS == null) ? "" : tidS; }
        public String getTxnDestAmt() { return (txnDestAmtS == null) ? "" : txnDestAmtS; }
        public String getTxnDestCurrencyCode() { return (txnDestCurrencyCodeS == null) ? "" : txnDestCurrencyCodeS; }
        public String getTxnFunCurrencyCode() { return (txnFunCurrencyCodeS == null) ? "" : txnFunCurrencyCodeS; }
        public String getTxnFuncAmt() { return (txnFuncAmtS == null) ? "" : txnFuncAmtS; }
        public String getTxnSrcAmt() { return (txnSrcAmtS == null) ? "" : txnSrcAmtS; }
        public String getTxnSrcCurrencyCode() { return (txnSrcCurrencyCodeS == null) ? "" : txnSrcCurrencyCodeS; }
        /// <summary>
        /// An incoming message without a version element yields "" here rather than any default
        /// version value.
        /// </summary>
        public String getVersion() { return (versionS == null) ? "" : versionS; }
    }
    }
}
