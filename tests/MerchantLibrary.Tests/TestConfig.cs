using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using com.torrinex.enets2.transaction.umapi;
using com.torrinex.enets2.transaction.util;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MerchantLibrary.Tests
{
	/// <summary>Writes NETSConfig.xml files to temporary folders and clears the library's static state.</summary>
	public static class TestConfig
	{
		public static readonly string RootDir = Path.Combine(Path.GetTempPath(), "merchantlib-tests-" + System.Diagnostics.Process.GetCurrentProcess().Id);
		/// <summary>log4net is configured once a process, so every config names the same log.</summary>
		public static readonly string LogFile = Path.Combine(RootDir, "umapi.log");

		public static Dictionary<string, string> Defaults()
		{
			return new Dictionary<string, string>
			{
				{ "usePGP", "false" }, { "merchPrivKey", "merchant_secret.asc" }, { "merchKeyPass", "merchant-pass" },
				{ "netsPubKey", "gateway_public.asc" }, { "payURL", "http://127.0.0.1:8080/pay" }, { "queryURL", "http://127.0.0.1:8080/query" },
				{ "useProxy", "false" }, { "encryption", "false" }, { "logFile", LogFile }, { "logLevel", "INFO" },
			};
		}

		/// <summary>Writes the settings (null values left out) to a new folder, clears the loaded config and returns the folder.</summary>
		public static string Write(Dictionary<string, string> settings)
		{
			string dir = Path.Combine(RootDir, Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			using(StreamWriter w = new StreamWriter(Path.Combine(dir, "NETSConfig.xml")))
			{
				w.Write("<config>");
				foreach(KeyValuePair<string, string> s in settings)
					if(s.Value != null)
						w.Write("<" + s.Key + ">" + s.Value + "</" + s.Key + ">");
				w.Write("</config>");
			}
			Reset();
			return dir;
		}

		public static void Reset()
		{
			typeof(NETSConfig).GetField("configHT", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			typeof(HttpClient).GetField("proxyAddress", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "");
		}

		public static string Base64(string textS)
		{
			return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(textS));
		}

		public static string FromBase64(string base64S)
		{
			return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(base64S));
		}

		/// <summary>A merchant as a caller gets it, over a config of the defaults with the changes given.</summary>
		public static Merchant Merchant(int type, params string[] changes)
		{
			Dictionary<string, string> settings = Defaults();
			for(int i = 0; i < changes.Length; i += 2)
				settings[changes[i]] = changes[i + 1];
			return com.torrinex.enets2.transaction.umapi.Merchant.getInstance(type, Write(settings));
		}
	}
}
