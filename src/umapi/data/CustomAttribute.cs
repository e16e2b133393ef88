/*
 * A key-value pair that XmlSerializer writes as a custom-attribute element, with the key as its
 * key attribute and the value as the element's text.
 */
#region Using References

using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using log4net;

using com.torrinex.enets2.transaction.umapi.data;

#endregion

namespace com.torrinex.enets2.transaction.umapi.data
{
	[XmlRoot("custom-attribute")]
	public class CustomAttribute
	{
		private static ILog gLogL = LogManager.GetLogger(typeof(CustomAttribute));

		[XmlAttribute("key")]
		public String attrKeyS = null;
		[XmlText()]
		public String attrValueS = null;

		public CustomAttribute()
		{
		}

		/// <summary>
		/// Stores both arguments as given; empty strings are kept rather than turned into null.
		/// </summary>
		public CustomAttribute(String keyS, String valueS)
		{
			attrKeyS = keyS;
			attrValueS = valueS;			
		}

		#region Setter Method
		public void setKey(String keyS)
		{
			attrKeyS = keyS;
		}
		
		public void setValue(String valueS)
		{
			attrValueS = valueS;
		}
		#endregion
		
		#region Getter Method
		/// <summary>
		/// Getters return an empty string for a null key or value.
		/// </summary>
		public String getKey()
		{
			return (attrKeyS == null ? "" : attrKeyS);
		}

		public String getValue()
		{
			return (attrValueS == null ? "" : attrValueS);
		}
		#endregion

	} // End of CustomAttribute
}
