/*
 * Converts objects to and from XML text with XmlSerializer through in-memory streams, and masks
 * part of the text inside one named element of an XML string. serialize writes the object as UTF-8
 * into a MemoryStream and reads it back through GetStringFromStream. deserialize encodes the
 * string as UTF-8 and reads an object of the given type from it. maskElements works on raw text
 * with plain string search, building its result with getMask and replaceWithString.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using log4net;

namespace com.torrinex.enets2.transaction.util
{
	public class XMLUtil
	{
		private static ILog gLogL = LogManager.GetLogger(typeof(XMLUtil));

		public static string serialize( object paramO)
		{
			if(gLogL.IsDebugEnabled) gLogL.Debug("serialize: entry");
			try
			{
				// The serializer is built from the runtime type, so a subclass is written with its
				// own root and fields; paramO must not be null.
				XmlSerializer xmlSer				= new XmlSerializer( paramO.GetType() );
				MemoryStream ms						= new MemoryStream();
				XmlTextWriter tw					= new XmlTextWriter( ms, Encoding.UTF8 );
				xmlSer.Serialize( tw,paramO );
				string result						= GetStringFromStream(ms);

				if(gLogL.IsDebugEnabled) gLogL.Debug("serialize: exit");
				return result;
			}
			catch( Exception e )
			{
				throw e;
			}
		}


		public static string GetStringFromStream(Stream stream)
		{
			if(gLogL.IsDebugEnabled) gLogL.Debug("GetStringFromStream: entry");
			try
			{
				string data					= "";
				// Rewinds first: after writing, the position is at the end of the stream, and
				// ReadToEnd would otherwise return an empty string.
				stream.Position				= 0;

				StreamReader sr				= new StreamReader(stream);
				data						= sr.ReadToEnd();
				if(gLogL.IsDebugEnabled) gLogL.Debug("GetStringFromStream: exit");
				return data;
			}
			catch( Exception e )
			{
				throw e;
			}
		}

		public static object deserialize( string xmlstring, Type objectType)
		{
			if(gLogL.IsDebugEnabled) gLogL.Debug("deserialize: entry");
			try
			{
				object result					= null;

				XmlSerializer xmlSer			= new XmlSerializer( objectType );
				MemoryStream ms					= new MemoryStream( Encoding.UTF8.GetBytes( xmlstring ) );
				// The caller must cast the result to objectType. Malformed XML or a root element
				// that does not match that type makes Deserialize throw InvalidOperationException.
				result							= xmlSer.Deserialize( ms );
				ms.Close();
				if(gLogL.IsDebugEnabled) gLogL.Debug("deserialize: exit");
				return result;
			}
			catch( Exception e )
			{
				throw e;
			}
		}

		/// <summary>
		/// This method is masking the elements specified in the xml
		/// eg: maskElements("<a><b>123456</b></a>", "b", "*", 3,5)
		///  will result in <a><b>123**6</b></a>
		/// it returns the xml without any changes if the elements are not present 
		/// or are outside the length
		/// </summary>
		public static string maskElements(string paramXmlS, string paramElementS,string paramMaskS, int startMaskPositionI, int endMaskPositionI)
		{
			string startElementS = "<" +paramElementS + ">";
			string endElementS = "</" +paramElementS + ">";
			// Only the first opening tag and the first closing tag are used, matched as exact
			// text, so a tag with attributes is not found and later occurrences are not masked.
			int startElementPositionI = paramXmlS.IndexOf(startElementS);
			if(startElementPositionI < 0)
				return paramXmlS;
			int endElementPositionI = paramXmlS.IndexOf(endElementS);
			if(endElementPositionI < 0)
				return paramXmlS;
			int startPositionI = startElementPositionI + startElementS.Length;
			int endPositionI = endElementPositionI;
			string elementValueS = paramXmlS.Substring(startPositionI,endPositionI-startPositionI);
			// Positions count within the element text, with start included and end excluded. For
			// value ABCDEFGH, mask *, start 2 and end 6, characters 2 to 5 are replaced, giving
			// AB****GH.
			if(elementValueS.Length < endMaskPositionI)
				return paramXmlS;
			string stringToBeReplace = getMask(paramMaskS,endMaskPositionI - startMaskPositionI);
			string maskedElementValueS = replaceWithString(elementValueS, stringToBeReplace,startMaskPositionI,endMaskPositionI);
			// The masked value is spliced back between the same offsets, so the text around the
			// element is unchanged.
			string finalMaskedXmlS = replaceWithString(paramXmlS, maskedElementValueS,startPositionI,endPositionI);
			return finalMaskedXmlS;
			
		}

		/// <summary>
		/// Keeps the text before posStartI and from posEndI onward and puts paramReplaceS between
		/// them; the replacement may differ in length from the removed range.
		/// </summary>
		private static string replaceWithString(string paramInS, string paramReplaceS, int posStartI, int posEndI)
		{
			string initialS = paramInS.Substring(0,posStartI);
			string finalS = paramInS.Substring(posEndI,paramInS.Length - posEndI);
			return initialS + paramReplaceS + finalS;
		}
		private static string getMask(string maskS, int maskLengthI)
		{
			StringBuilder newMaskSb = new StringBuilder();
			string newMasksS = maskS;
			// loop through the required number of times 
			// index is only used here for loop purpose in this case
			if(maskLengthI % maskS.Length != 0)
				newMasksS = maskS.Substring(0,1);
			for(int i=0;i<maskLengthI/newMasksS.Length;i++)
				newMaskSb.Append(newMasksS);
			return newMaskSb.ToString();
		}
	}
}
