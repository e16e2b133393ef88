/*
 * Holds a debit transaction response as nullable strings bound to XML elements by XmlSerializer.
 * The null handling matches the other two message types: the positional constructor skips empty
 * arguments, setters store values unchanged, and getters return the empty string for null. The
 * class has no XmlRoot attribute, so serializing an instance directly as the root uses the class
 * name as the element name, and deserializing expects that name. Its fields are those of
 * DebitNotify minus gw-status, gw-txn-code and tid.
 */
using log4net;
using System;
using System.Xml.Serialization;

namespace com.torrinex.enets2.transaction.umapi.data
{
    /// <summary>
    /// With no XmlRoot, the element name comes from the class name when this is the top-level
    /// object, or from the containing member when it sits inside another serialized object.
    /// Renaming the class therefore changes the top-level element name.
    /// </summary>
    public class DebitTxnRes
    {
        /// <summary>
        /// Fields start as null. A missing element stays null after deserialization, while an empty
        /// element becomes "", and the getters report both as "".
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
        [XmlElement("func-dest-exchange-rate")]
        public String funcDestExchangeRateS = null;
        /// <summary>
        /// Here gw-time-zone comes right after func-dest-exchange-rate. There are no fields for
        /// gw-status or gw-txn-code, so those elements in incoming XML bind to nothing.
        /// </summary>
        [XmlElement("gw-time-zone")]
        public String gwTimeZoneS = null;
        [XmlElement("gw-txn-date")]
        public String gwTxnDateS = null;
        [XmlElement("gw-txn-time")]
        public String gwTxnTimeS = null;
        [XmlElement("gw-value-date")]
        public String gwValueDateS = null;
        /// <summary>
        /// The param fields run from 1 to 5 and then from 11 to 15, so param6 to param10 elements
        /// are skipped when reading.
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
        /// <summary>
        /// Rates and amounts stay as raw text and are never parsed here, so any formatting the
        /// sender used is kept as received.
        /// </summary>
        [XmlElement("src-func-exchange-rate")]
        public String srcFuncExchangeRateS = null;
        [XmlElement("txn-dest-amt")]
        public String txnDestAmtS = null;
        [XmlElement("txn-dest-currency-code")]
        public String txnDestCurrencyCodeS = null;
        /// <summary>
        /// XmlSerializer matches element names exactly, so this name stays spelled fun, unlike the
        /// func used by txn-func-amt. Changing it stops the element from binding.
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
        private static ILog gLogL = LogManager.GetLogger(typeof(DebitTxnRes));
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object before it
        /// assigns the elements it finds.
        /// </summary>
        public DebitTxnRes()
        {
        }
        /// <summary>
        /// Takes 31 positional String parameters in field order. This differs from DebitNotify's
        /// 34: the ninth parameter is gwTimeZone here but gwStatus there. An argument list copied
        /// between the two constructors therefore still compiles but shifts values into the wrong
        /// elements.
        /// </summary>
        public DebitTxnRes(String bankId, String bankRefCode,
                String bankRemarks, String bankStatus, String bankTimeZone,
                String bankTxnDate, String bankTxnTime,
                String funcDestExchangeRate, String gwTimeZone,
                String gwTxnDate, String gwTxnTime, String gwValueDate,
                String param1, String param2, String param3, String param4,
                String param5, String param11, String param12, String param13,
                String param14, String param15, String retry,
                String srcFuncExchangeRate, String txnDestAmt,
                String txnDestCurrencyCode, String txnFunCurrencyCode,
                String txnFuncAmt, String txnSrcAmt, String txnSrcCurrencyCode,
                String version)
        {
            // Only arguments equal to "" are skipped, and the string != operator compares
            // contents. So bankId "" leaves bankIdS null and the bank-id element is omitted, while
            // any non-empty value, including one made of spaces, is stored.
            if (bankId != "") bankIdS = bankId;
            if (bankRefCode != "") bankRefCodeS = bankRefCode;
            if (bankRemarks != "") bankRemarksS = bankRemarks;
            if (bankStatus != "") bankStatusS = bankStatus;
            if (bankTimeZone != "") bankTimeZoneS = bankTimeZone;
            if (bankTxnDate != "") bankTxnDateS = bankTxnDate;
            if (bankTxnTime != "") bankTxnTimeS = bankTxnTime;
            if (funcDestExchangeRate != "") funcDestExchangeRateS = funcDestExchangeRate;
            if (gwTimeZone != "") gwTimeZoneS = gwTimeZone;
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
        /// Setters store what they get, including "". setBankRefCode("") makes serialization write
        /// an empty bank-ref-code element, which differs from the constructor's result for the same
        /// input.
        /// </summary>
        public void setBankRefCode(String bankRefCode) { bankRefCodeS = bankRefCode; }
        public void setBankRemarks(String bankRemarks) { bankRemarksS = bankRemarks; }
        public void setBankStatus(String bankStatus) { bankStatusS = bankStatus; }
        public void setBankTimeZone(String bankTimeZone) { bankTimeZoneS = bankTimeZone; }
        public void setBankTxnDate(String bankTxnDate) { bankTxnDateS = bankTxnDate; }
        public void setBankTxnTime(String bankTxnTime) { bankTxnTimeS = bankTxnTime; }
        public void setFuncDestExchangeRate(String funcDestExchangeRate) { funcDestExchangeRateS = funcDestExchangeRate; }
        public void setGwTimeZone(String gwTimeZone) { gwTimeZoneS = gwTimeZone; }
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
        /// No numeric check or counting happens in setRetry; the text is kept as given.
        /// </summary>
        public void setRetry(String retry) { retryS = retry; }
        public void setSrcFuncExchangeRate(String srcFuncExchangeRate) { srcFuncExchangeRateS = srcFuncExchangeRate; }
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
        /// Getters return "" for null, so callers never see null but cannot distinguish an absent
        /// element from an empty one.
        /// </summary>
        public String getBankRefCode() { return (bankRefCodeS == null) ? "" : bankRefCodeS; }
        public String getBankRemarks() { return (bankRemarksS == null) ? "" : bankRemarksS; }
        public String getBankStatus() { return (bankStatusS == null) ? "" : bankStatusS; }
        public String getBankTimeZone() { return (bankTimeZoneS == null) ? "" : bankTimeZoneS; }
        public String getBankTxnDate() { return (bankTxnDateS == null) ? "" : bankTxnDateS; }
        public String getBankTxnTime() { return (bankTxnTimeS == null) ? "" : bankTxnTimeS; }
        public String getFuncDestExchangeRate() { return (funcDestExchangeRateS == null) ? "" : funcDestExchangeRateS; }
        public String getGwTimeZone() { return (gwTimeZoneS == null) ? "" : gwTimeZoneS; }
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
        /// Amount getters return the stored text, so an absent txn-dest-amt reads as "" rather than
        /// zero. Callers that parse it have to handle the empty case.
        /// </summary>
        public String getTxnDestAmt() { return (txnDestAmtS == null) ? "" : txnDestAmtS; }
        public String getTxnDestCurrencyCode() { return (txnDestCurrencyCodeS == null) ? "" : txnDestCurrencyCodeS; }
        public String getTxnFunCurrencyCode() { return (txnFunCurrencyCodeS == null) ? "" : txnFunCurrencyCodeS; }
        public String getTxnFuncAmt() { return (txnFuncAmtS == null) ? "" : txnFuncAmtS; }
        public String getTxnSrcAmt() { return (txnSrcAmtS == null) ? "" : txnSrcAmtS; }
        public String getTxnSrcCurrencyCode() { return (txnSrcCurrencyCodeS == null) ? "" : txnSrcCurrencyCodeS; }
        /// <summary>
        /// A response without a version element reads back as "" here, with no default value
        /// supplied.
        /// </summary>
        public String getVersion() { return (versionS == null) ? "" : versionS; }
    }
}
