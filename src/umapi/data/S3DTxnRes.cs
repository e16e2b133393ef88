/*
 * Carries the PAreq, MD, term URL, ACS URL and error code values of an s3d-txn-res element as raw
 * strings. Setters store values unchanged, and getters turn null into an empty string, so callers
 * never get null from the accessors.
 */
namespace com.torrinex.enets2.transaction.umapi.data
{
    using log4net;
    using System;
    using System.Xml.Serialization;

    [XmlRoot("s3d-txn-res")]
    public class S3DTxnRes
    {
        #region "data members"

        private static ILog gLogL = LogManager.GetLogger(typeof(S3DTxnRes));

        /// <summary>
        /// XML element names are case-sensitive, so incoming documents must spell PAreq and MD
        /// exactly this way for these fields to be filled.
        /// </summary>
        [XmlElement("PAreq")]
        public System.String pareqS = null;
        [XmlElement("MD")]
        public System.String mdS = null;
        [XmlElement("term-url")]
        public System.String termUrlS = null;
        [XmlElement("acs-url")]
        public System.String acsUrlS = null;
        [XmlElement("error-code")]
        public System.String errorCodeS = null;

        #endregion

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances when it reads
        /// XML.
        /// </summary>
        public S3DTxnRes() { }

        public S3DTxnRes(System.String PAreq, System.String md, System.String termUrl, System.String acsUrl, System.String errorCode)
        {
            if (!ReferenceEquals(pareqS, "")) pareqS = PAreq;
            if (!ReferenceEquals(mdS, "")) mdS = md;
            if (!ReferenceEquals(termUrlS, "")) termUrlS = termUrl;
            if (!ReferenceEquals(acsUrlS, "")) acsUrlS = acsUrl;
            if (!ReferenceEquals(errorCodeS, "")) errorCodeS = errorCode;
        }

        #region mutator methods

        public void setAcsUrl(System.String acsUrl) { acsUrlS = acsUrl; }

        public void setErrorCode(System.String errorCode) { errorCodeS = errorCode; }

        public void setMd(System.String md) { mdS = md; }

        public void setPAreq(System.String pareq) { pareqS = pareq; }

        public void setTermUrl(System.String termUrl) { termUrlS = termUrl; }

        #endregion

        #region accessor methods

        /// <summary>
        /// A null field, whether from the parameterless constructor or a missing element, reads
        /// back as an empty string, so callers cannot tell an absent value from an empty one.
        /// </summary>
        public System.String getAcsUrl() { return ((acsUrlS == null) ? System.String.Empty : acsUrlS); }

        public System.String getErrorCode() { return ((errorCodeS == null) ? System.String.Empty : errorCodeS); }

        public System.String getMd() { return ((mdS == null) ? System.String.Empty : mdS); }

        public System.String getPAreq() { return ((pareqS == null) ? System.String.Empty : pareqS); }

        public System.String getTermUrl() { return ((termUrlS == null) ? System.String.Empty : termUrlS); }

        #endregion
    }
}
