/*
 * Holds billing, shipping, shopper and product data that XmlSerializer maps to and from an
 * "ez-protect" XML element, with one public field for each child element. The long constructor
 * copies each non-empty argument into its field. It also turns a "||"-delimited product string
 * into ProductDetails objects through SplitByString and setProductDetailsArray, and throws on
 * malformed input. Setters write fields unchanged, while getters turn a null field back into an
 * empty string, so callers see "" for both missing and empty values. The fields are public for the
 * serializer, so code can also read or write them directly, bypassing those conversions.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using log4net;

namespace com.torrinex.enets2.transaction.umapi.data
{
	/// <summary>
	/// Every field starts as null and stays null unless set, and XmlSerializer leaves null members
	/// out of its output, so an unset field produces no child element.
	/// </summary>
	[XmlRoot("ez-protect")]
	public class EzProtect
	{
		[XmlElement("bill-addr1")]
		public String billAddr1S = null;
		[XmlElement("bill-addr2")]
		public String billAddr2S = null;
		[XmlElement("bill-city")]
		public String billCityS = null;
		[XmlElement("bill-country")]
		public String billCountryS = null;
		[XmlElement("bill-coy-name")]
		public String billCoyNameS = null;
		[XmlElement("bill-email")]
		public String billEmailS = null;
		[XmlElement("bill-fax-num")]
		public String billFaxNumS = null;
		[XmlElement("bill-first-name")]
		public String billFirstNameS = null;
		[XmlElement("bill-initial")]
		public String billInitialS = null;
		[XmlElement("bill-last-name")]
		public String billLastNameS = null;
		[XmlElement("bill-mobile-num")]
		public String billMobileNumS = null;
		[XmlElement("bill-phone-num")]
		public String billPhoneNumS = null;
		[XmlElement("bill-state")]
		public String billStateS = null;
		[XmlElement("bill-zip-code")]
		public String billZipCodeS = null;
		/// <summary>
		/// Because this array is marked with XmlElement, each ProductDetails item is written as its
		/// own repeated product-details element directly under the root, with no wrapping list
		/// element.
		/// </summary>
		[XmlElement("product-details")]
		public ProductDetails[] productDetailsA = null;
		[XmlElement("product-format")]
		public String productFormatS = null;
		[XmlElement("ship-addr1")]
		public String shipAddr1S = null;
		[XmlElement("ship-addr2")]
		public String shipAddr2S = null;
		[XmlElement("ship-amt")]
		public String shipAmtS = null;
		[XmlElement("ship-city")]
		public String shipCityS = null;
		[XmlElement("ship-country")]
		public String shipCountryS = null;
		[XmlElement("ship-coy-name")]
		public String shipCoyNameS = null;
		[XmlElement("ship-email")]
		public String shipEmailS = null;
		[XmlElement("ship-fax-num")]
		public String shipFaxNumS = null;
		[XmlElement("ship-first-name")]
		public String shipFirstNameS = null;
		[XmlElement("ship-initial")]
		public String shipInitialS = null;
		[XmlElement("ship-last-name")]
		public String shipLastNameS = null;
		[XmlElement("ship-mobile-num")]
		public String shipMobileNumS = null;
		[XmlElement("ship-phone-num")]
		public String shipPhoneNumS = null;
		[XmlElement("ship-state")]
		public String shipStateS = null;
		[XmlElement("ship-zip-code")]
		public String shipZipCodeS = null;
		[XmlElement("shopper-ip-addr")]
		public String shopperIpAddrS = null;

		/// <summary>
		/// Shared by all instances and used only by setProductDetailsArray, to log the raw product
		/// string and each rejection reason.
		/// </summary>
		private static ILog gLogL = LogManager.GetLogger(typeof(EzProtect));

		/// <summary>
		/// XmlSerializer needs this parameterless constructor to create instances when reading XML.
		/// </summary>
		public EzProtect()
		{
		}

		/// <summary>
		/// Every argument except productDetails is a plain string stored as is. productDetails is
		/// the packed product string described at setProductDetailsArray, and any parse error there
		/// propagates out of this constructor as an Exception.
		/// </summary>
		public EzProtect(String billAddr1, String billAddr2, String billCity, String billCountry, String billCoyName, String billEmail,
				String billFaxNum, String billFirstName, String billInitial, String billLastName, String billMobileNum,
				String billPhoneNum, String billState, String billZipCode, String productDetails, String productFormat,
				String shipAddr1, String shipAddr2, String shipAmt, String shipCity, String shipCountry, String shipCoyName, String shipEmail,
				String shipFaxNum, String shipFirstName, String shipInitial, String shipLastName, String shipMobileNum,
				String shipPhoneNum, String shipState, String shipZipCode, String shopperIpAddr)
		{
			// Empty strings are skipped so the field keeps its null default and is left out of the
			// XML; a null argument passes the check but only assigns null again.
			if(billAddr1 != "") this.billAddr1S = billAddr1;
			if(billAddr2 != "") this.billAddr2S = billAddr2;
			if(billCity != "") this.billCityS = billCity;
			if(billCountry != "") this.billCountryS = billCountry;
			if(billCoyName != "") this.billCoyNameS = billCoyName;
			if(billEmail != "") this.billEmailS = billEmail;
			if(billFaxNum != "") this.billFaxNumS = billFaxNum;
			if(billFirstName != "") this.billFirstNameS = billFirstName;
			if(billInitial != "") this.billInitialS = billInitial;
			if(billLastName != "") this.billLastNameS = billLastName;
			if(billMobileNum != "") this.billMobileNumS = billMobileNum;
			if(billPhoneNum != "") this.billPhoneNumS = billPhoneNum;
			if(billState != "") this.billStateS = billState;
			if(billZipCode != "") this.billZipCodeS = billZipCode;
			if(productFormat != "") this.productFormatS = productFormat;
			if(shipAddr1 != "") this.shipAddr1S = shipAddr1;
			if(shipAddr2 != "") this.shipAddr2S = shipAddr2;
			if(shipAmt != "") this.shipAmtS = shipAmt;
			if(shipCity != "") this.shipCityS = shipCity;
			if(shipCountry != "") this.shipCountryS = shipCountry;
			if(shipCoyName != "") this.shipCoyNameS = shipCoyName;
			if(shipEmail != "") this.shipEmailS = shipEmail;
			if(shipFaxNum != "") this.shipFaxNumS = shipFaxNum;
			if(shipFirstName != "") this.shipFirstNameS = shipFirstName;
			if(shipInitial != "") this.shipInitialS = shipInitial;
			if(shipLastName != "") this.shipLastNameS = shipLastName;
			if(shipMobileNum != "") this.shipMobileNumS = shipMobileNum;
			if(shipPhoneNum != "") this.shipPhoneNumS = shipPhoneNum;
			if(shipState != "") this.shipStateS = shipState;
			if(shipZipCode != "") this.shipZipCodeS = shipZipCode;
			if(shopperIpAddr != "") this.shopperIpAddrS = shopperIpAddr;
			// Runs after every other field is assigned, so a malformed product string still fails
			// the whole construction.
			if(productDetails != "") setProductDetailsArray(productDetails);
		}

		#region helper methods
		/// <summary>
		/// Splits testString on every occurrence of split and returns only the text before each
		/// occurrence, dropping anything after the last separator: "a||b||" gives {"a","b"}, but
		/// "a||b" gives {"a"}. Returns null when split does not occur at all.
		/// </summary>
		private static String[] SplitByString(String testString, String split)
		{
			if(testString.IndexOf(split) == -1) return null;
			int index = 0;
			int i = 0;
			// Each separator match starts at a distinct index of testString, so Length + 1 slots
			// can never be exceeded.
			int[] positions = new int[testString.Length + 1];
			while(i < testString.Length) 
			{
				int j = testString.IndexOf(split, i);
				if (j != -1) 
				{
					positions[index++] = j;
					// Resuming at j + split.Length keeps matches from overlapping, so "|||" holds
					// one "||" match, not two.
					i = j + split.Length;
				} 
				else i = testString.Length;
			}
			String[] values = new String[index];
			for (int i2 = 0; i2 < index; i2++) 
			{
				// Segment i2 runs from just after separator i2-1 up to separator i2, and the first
				// segment starts at index 0. With "a||bb||" the positions are 1 and 5, so the
				// second segment starts at 3 with length 5 - 1 - 2 = 2, giving "bb".
				int start = i2 == 0 ? 0 : (positions[i2 - 1] + split.Length);
				int len = i2 == 0 ? positions[0] : (positions[i2] - positions[i2 - 1] - split.Length);
				values[i2] = testString.Substring(start, len);
			}
			return values;
		}

		/// <summary>
		/// Parses the packed product string into productDetailsA: a record count, then name, sku,
		/// price and quantity for each product, with every value followed by "||". Example:
		/// "2||Pen||P1||1.50||3||Ink||I9||4.00||1||" gives 9 segments; 9 - 1 = 8 divides by 4 into
		/// 2 records, matching the header. Each failed check logs at debug level and throws a plain
		/// Exception.
		/// </summary>
		private void setProductDetailsArray(String inputS) 
		{
			if(gLogL.IsDebugEnabled) gLogL.Debug("inputS=" + inputS);
			String throwsS = "";
			// Because SplitByString drops text after the final separator, the input must end with
			// "||"; otherwise the last quantity is lost and the record checks below fail.
			String[] arraysS = SplitByString(inputS, "||");
			if(arraysS == null) 
			{
				throwsS = "inputS cannot be null";
				gLogL.Debug(throwsS);
				throw new Exception(throwsS);
			}
			// Fewer than five segments cannot hold the header plus one full four-field record.
			if(arraysS.Length < 5) 
			{
				throwsS = "inputS must have at least 1 record";
				gLogL.Debug(throwsS);
				throw new Exception(throwsS);
			}
			// The first segment is the header, and the remaining segments must divide evenly into
			// four-field records.
			int count = arraysS.Length - 1;
			if(count % 4 != 0) 
			{
				throwsS = "inputS must consist of 1 header record and multiple product record";
				gLogL.Debug(throwsS);
				throw new Exception(throwsS);
			}
			int numberOfRecords = count / 4;
			int numberInHeader = -1;
			try 
			{
				// Any parse failure, whether non-numeric text or overflow, is rethrown below with
				// a fixed message, and the original exception is not kept.
				numberInHeader = Int32.Parse(arraysS[0]);
			}
			catch(Exception) 
			{
				throwsS = "inputS 1 header record must be a number";
				gLogL.Debug(throwsS);
				throw new Exception(throwsS);
			}
			// At least one record was required above, so a header of 0 always fails here.
			if(numberOfRecords != numberInHeader) 
			{
				throwsS = "header field count and actual fields differ";
				gLogL.Debug(throwsS);
				throw new Exception(throwsS);
			}
			String name = "";
			String sku  = "";
			String price  = "";
			String quantity = "";
			// Replaces any earlier array. Record index maps to segment (index * 4) + 1, so record
			// 0 uses segments 1 to 4 and record 1 uses 5 to 8.
			productDetailsA = new ProductDetails[numberInHeader];
			for (int index = 0; index < numberInHeader; index++) 
			{
				int baseArray = (index * 4) + 1;
				name  = arraysS[baseArray];
				sku   = arraysS[baseArray+1];
				price     = arraysS[baseArray+2];
				quantity  = arraysS[baseArray+3];
				// Only quantity is converted to a number; price and sku are stored as the raw
				// strings.
				int quantityI = 0;
				try 
				{
					quantityI = Int32.Parse(quantity);
				} 
				catch(Exception) 
				{
					throwsS = "Product:" + name + " has a quantity of " + quantity + ". It must be an integer.";
					gLogL.Debug(throwsS);
					throw new Exception(throwsS);
				}
				ProductDetails pdLocalProductDetails = new ProductDetails();
				pdLocalProductDetails.setName(name);
				pdLocalProductDetails.setPrice(price);
				pdLocalProductDetails.setQuantity(quantityI);
				pdLocalProductDetails.setSku(sku);
				productDetailsA[index] = pdLocalProductDetails;
			}
		}
		#endregion

		#region mutators
		/// <summary>
		/// Setters store the value as given, including "" and null, unlike the constructor, so an
		/// empty string set here is serialized as an empty element rather than left out.
		/// </summary>
		public void setBillAddr1(String billAddr1) { this.billAddr1S = billAddr1; }
		public void setBillAddr2(String billAddr2) { this.billAddr2S = billAddr2; }
		public void setBillCity(String billCity) { this.billCityS = billCity; }
		public void setBillCountry(String billCountry) { this.billCountryS = billCountry; }
		public void setBillCoyName(String billCoyName) { this.billCoyNameS = billCoyName; }
		public void setBillEmail(String billEmail) { this.billEmailS = billEmail; }
		public void setBillFaxNum(String billFaxNum) { this.billFaxNumS = billFaxNum; }
		public void setBillFirstName(String billFirstName) { this.billFirstNameS = billFirstName; }
		public void setBillInitial(String billInitial) { this.billInitialS = billInitial; }
		public void setBillLastName(String billLastName) { this.billLastNameS = billLastName; }
		public void setBillMobileNum(String billMobileNum) { this.billMobileNumS = billMobileNum; }
		public void setBillPhoneNum(String billPhoneNum) { this.billPhoneNumS = billPhoneNum; }
		public void setBillState(String billState) { this.billStateS = billState; }
		public void setBillZipCode(String billZipCode) { this.billZipCodeS = billZipCode; }
		/// <summary>
		/// ToArray copies the list into a new ProductDetails array, so later changes to the
		/// ArrayList are not seen. An element of another type makes ToArray throw
		/// InvalidCastException.
		/// </summary>
		public void setProductDetails(ArrayList productDetails) { this.productDetailsA = (ProductDetails[])productDetails.ToArray(typeof(ProductDetails)); }
		public void setProductFormat(String productFormat) { this.productFormatS = productFormat; }
		public void setShipAddr1(String shipAddr1) { this.shipAddr1S = shipAddr1; }
		public void setShipAddr2(String shipAddr2) { this.shipAddr2S = shipAddr2; }
		public void setShipAmt(String shipAmt) { this.shipAmtS = shipAmt; }
		public void setShipCity(String shipCity) { this.shipCityS = shipCity; }
		public void setShipCountry(String shipCountry) { this.shipCountryS = shipCountry; }
		public void setShipCoyName(String shipCoyName) { this.shipCoyNameS = shipCoyName; }
		public void setShipEmail(String shipEmail) { this.shipEmailS = shipEmail; }
		public void setShipFaxNum(String shipFaxNum) { this.shipFaxNumS = shipFaxNum; }
		public void setShipFirstName(String shipFirstName) { this.shipFirstNameS = shipFirstName; }
		public void setShipInitial(String shipInitial) { this.shipInitialS = shipInitial; }
		public void setShipLastName(String shipLastName) { this.shipLastNameS = shipLastName; }
		public void setShipMobileNum(String shipMobileNum) { this.shipMobileNumS = shipMobileNum; }
		public void setShipPhoneNum(String shipPhoneNum) { this.shipPhoneNumS = shipPhoneNum; }
		public void setShipState(String shipState) { this.shipStateS = shipState; }
		public void setShipZipCode(String shipZipCode) { this.shipZipCodeS = shipZipCode; }
		public void setShopperIpAddr(String shopperIpAddr) { this.shopperIpAddrS = shopperIpAddr; }
		#endregion

		#region accessors
		/// <summary>
		/// An unset product array yields a new empty list; otherwise ArrayList.Adapter wraps
		/// productDetailsA itself rather than copying it, so replacing an element through the
		/// returned list changes this object.
		/// </summary>
		public ArrayList getProductDetails()
		{
			if(productDetailsA == null) return new ArrayList();
			ArrayList back = ArrayList.Adapter(productDetailsA);
			return back;
		}
		/// <summary>
		/// Each getter maps a null field to "", the reverse of the constructor skipping "", so
		/// empty and missing values read the same.
		/// </summary>
		public String getBillAddr1() { return (this.billAddr1S == null ? "" : this.billAddr1S); }
		public String getBillAddr2() { return (this.billAddr2S == null ? "" : this.billAddr2S); }
		public String getBillCity() { return (this.billCityS == null ? "" : this.billCityS); }
		public String getBillCountry() { return (this.billCountryS == null ? "" :this.billCountryS); }
		public String getBillCoyName() { return (this.billCoyNameS == null ? "" :this.billCoyNameS); }
		public String getBillEmail() { return (this.billEmailS == null ? "" :this.billEmailS); }
		public String getBillFaxNum() { return (this.billFaxNumS == null ? "" :this.billFaxNumS); }
		public String getBillFirstName() { return (this.billFirstNameS == null ? "" :this.billFirstNameS); }
		public String getBillInitial() { return (this.billInitialS == null ? "" :this.billInitialS); }
		public String getBillLastName() { return (this.billLastNameS == null ? "" :this.billLastNameS); }
		public String getBillMobileNum() { return (this.billMobileNumS == null ? "" :this.billMobileNumS); }
		public String getBillPhoneNum() { return (this.billPhoneNumS == null ? "" :this.billPhoneNumS); }
		public String getBillState() { return (this.billStateS == null ? "" :this.billStateS); }
		public String getBillZipCode() { return (this.billZipCodeS == null ? "" :this.billZipCodeS); }
		public String getProductFormat() { return (this.productFormatS == null ? "" :this.productFormatS); }
		public String getShipAddr1() { return (this.shipAddr1S == null ? "" :this.shipAddr1S); }
		public String getShipAddr2() { return (this.shipAddr2S == null ? "" :this.shipAddr2S); }
		public String getShipAmt() { return (this.shipAmtS == null ? "" :this.shipAmtS); }
		public String getShipCity() { return (this.shipCityS == null ? "" :this.shipCityS); }
		public String getShipCountry() { return (this.shipCountryS == null ? "" :this.shipCountryS); }
		public String getShipCoyName() { return (this.shipCoyNameS == null ? "" :this.shipCoyNameS); }
		public String getShipEmail() { return (this.shipEmailS == null ? "" :this.shipEmailS); }
		public String getShipFaxNum() { return (this.shipFaxNumS == null ? "" :this.shipFaxNumS); }
		public String getShipFirstName() { return (this.shipFirstNameS == null ? "" :this.shipFirstNameS); }
		public String getShipInitial() { return (this.shipInitialS == null ? "" :this.shipInitialS); }
		public String getShipLastName() { return (this.shipLastNameS == null ? "" :this.shipLastNameS); }
		public String getShipMobileNum() { return (this.shipMobileNumS == null ? "" :this.shipMobileNumS); }
		public String getShipPhoneNum() { return (this.shipPhoneNumS == null ? "" :this.shipPhoneNumS); }
		public String getShipState() { return (this.shipStateS == null ? "" :this.shipStateS); }
		public String getShipZipCode() { return (this.shipZipCodeS == null ? "" :this.shipZipCodeS); }
		public String getShopperIpAddr() { return (this.shopperIpAddrS == null ? "" : this.shopperIpAddrS); }
		#endregion

	}
}
