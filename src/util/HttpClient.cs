using System;
using System.Collections;
using System.Net;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.IO;

using com.torrinex.enets2.transaction.umapi;

using log4net;
using log4net.Config;

namespace com.torrinex.enets2.transaction.util
{
	/// <summary>
	/// TrustAllCertificatePolicy.cs
	/// Certificate policy that accepts a HTTPS site's certificate only when no validation problem was reported.
	/// </summary>
	public class TrustAllCertificatePolicy : System.Net.ICertificatePolicy 
	{
		public TrustAllCertificatePolicy() 
		{

		}

		/// <summary>
		/// The certificate is accepted only when problem is 0, meaning the platform reported no
		/// validation error.
		/// </summary>
		public bool CheckValidationResult(ServicePoint sp, X509Certificate cert, WebRequest req, int problem) 
		{
			return problem == 0;
		}

	}

	/// <summary>
	/// HttpClient.cs
	/// Utility class for doing HTTP post to remote server
	/// </summary>
	public class HttpClient
	{
		private static ILog gLogL = LogManager.GetLogger(typeof(HttpClient));
		/// <summary>Constant for HTTP protocol</summary>
		public static int HTTP_PROTOCOL  = 0;
		/// <summary>Constant for HTTPS protocol</summary>
		public static int HTTPS_PROTOCOL = 1;
		/// <summary>
		/// Proxy settings are static. Once set, they apply to every later request in the process,
		/// even when useProxy is not "true".
		/// </summary>
		private static String proxyAddress = "";
		private static String proxyUser = "";
		private static String proxyPassword = "";

		/// <summary>
		/// Set the proxy using host and port
		/// </summary>
		/// <param name="host">the host name</param>
		/// <param name="port">the port</param>
		public static void setProxy(String host, String port) 
		{ 
			String addressS = proxyAddress;
			if(host != "") 
				if(!host.ToLower().StartsWith("http")) addressS = "http://" + host; else addressS = host;
			if(port != "") addressS = addressS + ":" + port;
			proxyAddress = addressS;
		}

		/// <summary>
		/// Set the proxy authentication
		/// </summary>
		/// <param name="user">the user</param>
		/// <param name="pass">the password</param>
		public static void setProxyAuth(String user, String pass) 
		{ 
			if(user != "") proxyUser = user; 
			if(pass != "") proxyPassword = pass; 
		}

		/// <summary>
		/// Sends the HTTP post and return the response
		/// </summary>
		/// <param name="protocol">HTTP or HTTPS</param>
		/// <param name="sUrl">the URL to post to</param>
		/// <param name="postData">the Hashtable of data to Post</param>
		/// <returns></returns>
		public static String sendAndReceive(int protocol, String sUrl, Hashtable postData) 
		{
			if(gLogL.IsDebugEnabled) gLogL.Debug("sendAndReceive: entry");
			String back = "";
			StringBuilder sbRequest = new StringBuilder();
			String useProxyS = NETSConfig.get("useProxy").ToLower();
			String proxyHostS = NETSConfig.get("proxyHost");
			String proxyPortS = NETSConfig.get("proxyPort"); 
			String proxyUsernameS = NETSConfig.get("proxyUsername"); 
			String proxyPasswordS = NETSConfig.get("proxyPassword");
			// The comparison ignores case because useProxyS was lowered above.
			if(useProxyS.Equals("true"))
			{
				setProxy(proxyHostS, proxyPortS);
				setProxyAuth(proxyUsernameS, proxyPasswordS);
			}
			bool first = true;
			// Hashtable keys have no fixed order, so field order in the body may vary. Keys and
			// values must be strings, or the cast throws InvalidCastException.
			foreach(String key in postData.Keys) 
			{
				if(!first) sbRequest.Append("&");
				sbRequest.Append(System.Web.HttpUtility.UrlEncode(key, Encoding.UTF8));
				sbRequest.Append("=");
				sbRequest.Append(System.Web.HttpUtility.UrlEncode((String)postData[key], Encoding.UTF8));
				if(first) first = false;
			}
			String sPostData = sbRequest.ToString();
			HttpWebResponse response = null;
			try 
			{
				// ServicePointManager.CertificatePolicy is process-wide and stays set after this
				// call, so it also covers later requests.
				if(protocol == HTTPS_PROTOCOL) ServicePointManager.CertificatePolicy = new TrustAllCertificatePolicy();
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sUrl);
				WebProxy proxy = new WebProxy();
				if(proxyAddress.Length > 0) 
				{
					gLogL.Info("using proxy");
					if(gLogL.IsDebugEnabled) gLogL.Debug("Proxy: " + proxyAddress + ",proxyUser: " + proxyUser);
					Uri proxyUri = new Uri(proxyAddress);
					proxy.Address = proxyUri;
					if(proxyUser != "") proxy.Credentials = new NetworkCredential(proxyUser, proxyPassword);
					request.Proxy = proxy;
				}
				else 
				{
					gLogL.Info("not using proxy");
				}
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				// UrlEncode output is plain ASCII, so the character count equals the byte count
				// written below.
				request.ContentLength = sPostData.Length;
				using(System.IO.Stream requestStream = request.GetRequestStream())
					requestStream.Write(Encoding.ASCII.GetBytes(sPostData),0,sPostData.Length);
				gLogL.Info("Request sent");
				response = (HttpWebResponse)request.GetResponse();
				if(response == null) throw new Exception("response get from web is null");
				gLogL.Info("Response retrieved");
				if(gLogL.IsDebugEnabled) gLogL.Debug("Response Status: " + response.StatusCode);
				System.IO.Stream responseStream = response.GetResponseStream();
				// The body is read as UTF-8 regardless of the charset the response declares.
				StreamReader reader = new StreamReader(responseStream, Encoding.UTF8);
				back = reader.ReadToEnd();
				if(gLogL.IsDebugEnabled)
				{
					gLogL.Debug("Response: " + back);
					gLogL.Debug("sendAndReceive: exit");
				}
				return back;
			}
			catch (Exception ex) 
			{
				// GetResponse throws WebException for error statuses with the response attached,
				// and closing that response releases the connection. Every failure is rethrown
				// with the URL in the message and the original exception as the inner exception.
				if(ex is WebException && ((WebException)ex).Response != null) ((WebException)ex).Response.Close();
				throw new Exception("Unable to post to " + sUrl, ex);
			}
			finally
			{
				if(response != null) response.Close();
			}
		}

		/// <summary>
		/// Sends the HTTP post and return the response
		/// </summary>
		/// <param name="sUrl">the URL to post to</param>
		/// <param name="postData">the Hashtable of data to Post</param>
		/// <returns></returns>
		public static String sendAndReceive(String sUrl, Hashtable postData) 
		{
			// Uses HTTP_PROTOCOL, so no certificate policy is installed here, but a policy set by
			// an earlier HTTPS call still applies.
			return sendAndReceive(HTTP_PROTOCOL, sUrl, postData);
		}

	}
}
