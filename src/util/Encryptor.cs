using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Security.Cryptography;

using log4net;
using log4net.Config;

namespace com.torrinex.enets2.transaction.util
{
	/// <summary>
	/// file:Encryptor.cs
	/// This utility is for TripleDES (DESede) encryption using a key file as its secret
	/// </summary>
	public class Encryptor
	{
		private static ILog gLogL = LogManager.GetLogger(typeof(Encryptor));
		/// <summary>Initialisation Vector (IV) byte array for Encryption</summary>
		private static byte[] _IVBA = new byte[8];
		/// <summary>Constant for hex to bin conversion</summary>
		private static char[] _HEXCA = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
		/// <summary>Constant for hex to bin conversion</summary>
		private static byte[] _HEXBA = new byte[] { 0, 1, 2, 3, 4, 5, 6, 7,
										   8, 9, 10, 11, 12, 13, 14, 15 };
		/// <summary>Constant for hex to bin conversion</summary>
		private static byte _HEXCONSTANT = 16;

		/// <summary>
		/// Generate a key file for encryption.
		/// The keys are used for both encryption and decryption
		/// </summary>
		/// <param name="keyFilenameS">the relevant key file</param>
		/// <returns>nothing if success. A Exception will be thrown for any failures</returns>
		public static void generateKey(String keyFilenameS) 
		{
			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("generateKey: entry");
				gLogL.Debug("generateKey: keyfile: " + keyFilenameS);
			}
			try
			{
				TripleDES provider = TripleDES.Create();
				provider.GenerateKey();
				// OpenOrCreate does not truncate an existing file. A longer old file keeps its
				// trailing bytes after the new key, and loadKey reads the whole file as the key.
				BinaryWriter keyWriter = new BinaryWriter(new FileStream(keyFilenameS, FileMode.OpenOrCreate, FileAccess.Write));
				// The file holds only the raw key bytes, with no header or length.
				keyWriter.Write(provider.Key);
				keyWriter.Close();
				if(gLogL.IsDebugEnabled) gLogL.Debug("generateKey: key length: " + provider.Key.Length);
			}
			catch (Exception e) 
			{
				throw e;
			}
			if(gLogL.IsDebugEnabled) gLogL.Debug("generateKey: exit");
		}

		/// <summary>
		/// Decrypt a message using key and from the encryptedTextS
		/// </summary>
		/// <param name="keyFilenameS">the relevant key file</param>
		/// <param name="encryptedTextS">the encrypted text to be decrypted</param>
		/// <returns>if success the plain text. If failure, a Exception is thrown</returns>
		public static String decryptMessage(String keyFilenameS, String encryptedTextS) 
		{
			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("decryptMessage: entry");
				gLogL.Debug("decryptMessage: encrypted text: " + encryptedTextS);
			}
			try 
			{
				byte[] key = loadKey(keyFilenameS);
				if(gLogL.IsDebugEnabled) gLogL.Debug("decryptMessage: key length: " + key.Length);
				// Expects the hex produced by encryptMessage, two characters per byte, in either
				// case.
				byte[] bmessage = hexToBin(encryptedTextS);
				MemoryStream msOut = new MemoryStream(bmessage);
				TripleDES provider = TripleDES.Create();
				// Decryption must use the same key file and the same _IVBA as encryptMessage. Both
				// sides use the TripleDES default mode and padding.
				CryptoStream csOut = new CryptoStream(msOut, 
					provider.CreateDecryptor(key, _IVBA),
					CryptoStreamMode.Read);							
				ArrayList al = new ArrayList();
				int b = csOut.ReadByte();
				while (b != -1) 
				{
					al.Add((byte)b);
					b = csOut.ReadByte();
				}					
				byte[] backb = new byte[al.Count];
				for (int i = 0; i < al.Count; i++) backb[i] = (byte)al[i];
				// The bytes are decoded as UTF-8, matching the encoding used in encryptMessage.
				String backs = Encoding.UTF8.GetString(backb, 0, backb.Length);
				csOut.Close();
				csOut.Clear();
				al.Clear();
				if(gLogL.IsDebugEnabled) gLogL.Debug("decryptMessage: exit");
				return backs;
			}
			catch(Exception e) 
			{
				throw e;
			}
		}

		/// <summary>
		/// Encrypt a message using key from the normalTextS
		/// </summary>
		/// <param name="keyFilenameS">the relevant key file</param>
		/// <param name="normalTextS">the normal (or plain) text to be encrypted</param>
		/// <returns>if success the encrypted result. If failure, a Exception is thrown</returns>
		public static String encryptMessage(String keyFilenameS, String normalTextS) 
		{
			if(gLogL.IsDebugEnabled)
			{
				gLogL.Debug("encryptMessage: entry");
				gLogL.Debug("encryptMessage: normal text length: " + (normalTextS == null ? 0 : normalTextS.Length));
			}
			try 
			{
				byte[] key = loadKey(keyFilenameS);
				if(gLogL.IsDebugEnabled) gLogL.Debug("encryptMessage: key length: " + key.Length);
				byte[] bmessage = Encoding.UTF8.GetBytes(normalTextS);
				MemoryStream msOut = new MemoryStream(bmessage);
				TripleDES provider = TripleDES.Create();
				// In Read mode, ciphertext is produced as the stream is read. Output is padded to
				// a multiple of 8 bytes, e.g. 5 bytes of text give 8 bytes, which is 16 hex
				// characters.
				CryptoStream csOut = new CryptoStream(msOut, 
					provider.CreateEncryptor(key, _IVBA),
					CryptoStreamMode.Read);				
				ArrayList al = new ArrayList();
				int b = csOut.ReadByte();
				while (b != -1) 
				{
					al.Add((byte)b);
					b = csOut.ReadByte();
				}					
				byte[] backb = new byte[al.Count];
				for (int i = 0; i < al.Count; i++) backb[i] = (byte)al[i];
				String back = binToHex(backb, backb.Length);
				csOut.Close();
				csOut.Clear();
				al.Clear();
				if(gLogL.IsDebugEnabled)
				{
					gLogL.Debug("encryptMessage: encrypted text: " + back);
					gLogL.Debug("encryptMessage: exit");
				}
				return back;
			}
			catch(Exception e) 
			{
				throw e;
			}
		}

		/// <summary>
		/// Loads the key from the input file
		/// </summary>
		/// <param name="keyFilenameS">the key file</param>
		/// <returns>if success the byte array. If failure, a Exception is thrown</returns>
		private static byte[] loadKey(String keyFilenameS)
		{
			// Reads bytes until EndOfStreamException marks the end of the file. The whole file
			// content, of any length, becomes the key.
			ArrayList alist = new ArrayList();
			BinaryReader keyReader = new BinaryReader(new FileStream(keyFilenameS, FileMode.Open, FileAccess.Read));
			try
			{
				while (true) alist.Add(keyReader.ReadByte());
			}
			catch(System.IO.EndOfStreamException) 
			{
				keyReader.Close();
				byte[] back = new byte[alist.Count];
				for(int i = 0; i < back.Length; i++) back[i] = (byte)alist[i];
				alist.Clear();
				return back;
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Convert binary to hex string
		/// </summary>
		/// <param name="binBA">the binary data</param>
		/// <param name="nLength">the length</param>
		/// <returns>the hex string</returns>
		private static String binToHex(byte[] binBA, int nLength)
		{
			// Writes uppercase hex, high nibble first. Example: 171/16 = 10 gives 'A' and 171%16 =
			// 11 gives 'B', so the result is "AB".
			String hexS = "";
			for (int i = 0; i < nLength; i++) 
			{
				hexS = hexS + hexValue((byte)(binBA[i] / _HEXCONSTANT));
				hexS = hexS + hexValue((byte)(binBA[i] % _HEXCONSTANT));
			}
			return hexS;
		}

		/// <summary>
		/// Convert hex string to binary data
		/// </summary>
		/// <param name="hexS">the hex string</param>
		/// <returns>the binary data</returns>
		private static byte[] hexToBin(String hexS)
		{
			// Upper-casing first lets lowercase digits match _HEXCA. Characters are read in pairs,
			// so "ab" gives 10*16 + 11 = 171.
			char[] cs = hexS.ToUpper().ToCharArray();
			byte[] bs = new byte[hexS.Length / 2];
			for (int i = 0; i < hexS.Length; i = i + 2) 
			{
				bs[i / 2] = (byte)(binValue(cs[i]) * _HEXCONSTANT + binValue(cs[i+1]));
			}
			return bs;
		}

		/// <summary>
		/// Hex to Binary converter
		/// </summary>
		/// <param name="hexC">hex based representation of an integer</param>
		/// <returns>the equivalent integer</returns>
		/// @exception Exception thrown if conversion fails
		private static byte binValue(char hexC)
		{
			int back = 0;
			// A character outside 0-9 and A-F leaves back at 16, and _HEXBA[16] throws
			// IndexOutOfRangeException.
			for (back = 0; back < _HEXCA.Length; back++) if (hexC == _HEXCA[back]) break;
			return _HEXBA[back];
		}

		/// <summary>
		/// Binary to hex converter
		/// </summary>
		/// <param name="hexB">an integer</param>
		/// <returns>hex representation of an integer</returns>
		/// <exception cref="Exception">thrown if conversion fails</exception>
		private static char hexValue(byte hexB)
		{
			int back = 0;
			// binToHex only passes values 0-15 here, so a match is always found.
			for (back = 0; back < _HEXBA.Length; back++) if (hexB == _HEXBA[back]) break;
			return _HEXCA[back];
		}
	}
}
