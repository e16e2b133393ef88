/*
 * Holds one product line for XML exchange as a product-details element, with name, price and sku
 * as child elements and quantity as an attribute; string getters turn a null field into an empty
 * string.
 */
namespace com.torrinex.enets2.transaction.umapi.data
{
    using log4net;
    using System;
    using System.Xml.Serialization;

    [XmlRoot("product-details")]
    public class ProductDetails
    {
        private static ILog gLogL = LogManager.GetLogger(typeof(ProductDetails));

        [XmlElement("name")]
        public System.String nameS = null;
        [XmlElement("price")]
        public System.String priceS = null;
        /// <summary>
        /// Written as an attribute on product-details rather than a child element; as an Int32 it
        /// defaults to 0 and is always written.
        /// </summary>
        [XmlAttribute("quantity")]
        public System.Int32 nQuantity = 0;
        [XmlElement("sku")]
        public System.String skuS = null;

        public ProductDetails() { }

        public ProductDetails(System.String name, System.String sku, System.String price, System.Int32 quantity)
        {
            // The != here compares string values, so an empty argument leaves the field null, and
            // a null argument is stored as null; both read back as empty through the getters.
            if (name != "") nameS = name;
            if (price != "") priceS = price;
            if (sku != "") skuS = sku;
            nQuantity = quantity;
        }

        public void setName(System.String name) { nameS = name; }

        public void setPrice(System.String price) { priceS = price; }

        public void setQuantity(System.Int32 quantity) { nQuantity = quantity; }

        public void setSku(System.String sku) { skuS = sku; }

        public System.String getName() { return ((nameS == null) ? System.String.Empty : nameS); }

        public System.String getPrice() { return ((priceS == null) ? System.String.Empty : priceS); }

        public System.String getSku() { return ((skuS == null) ? System.String.Empty : skuS); }

        public System.Int32 getQuantity() { return this.nQuantity; }
    }
}
