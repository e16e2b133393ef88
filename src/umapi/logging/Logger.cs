/*
 * Sets up log4net from an embedded XML template, filling its file name and root level from
 * NETSConfig "logFile" and "logLevel" and falling back to umapi.net.log and DEBUG when either is
 * null or empty. If the repository is already configured, init only logs that fact. Any failure
 * while reading settings or applying the configuration is caught, the defaults are applied
 * instead, and the exception is logged as a warning.
 */
using System;
using System.IO;
using System.Text;

using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository;
using log4net.Config;

namespace com.torrinex.enets2.transaction.umapi.logging
{
	public class Logger 
	{
		private static string DEFAULT_FILENAME = "umapi.net.log";
		private static string DEFAULT_LEVEL = "DEBUG";
		/// <summary>
		/// Defines a date-rolling file appender that appends to a fixed file name, keeps up to 30
		/// backups and is attached to the root logger; __FILENAME__ and __LEVEL__ are the only
		/// tokens replaced.
		/// </summary>
		private static string log4netConfigS = 
			"<configuration>" + 
			"<configSections>" + 
			"<section name=\"log4net\" type=\"log4net.Config.Log4NetConfigurationSectionHandler, log4net\" />" + 
			"</configSections>" + 
			"<appSettings>" + 
			"</appSettings>" + 
			"<log4net>" + 
			"<appender name=\"RollingFileAppender\" type=\"log4net.Appender.RollingFileAppender\">" + 
			"<param name=\"DatePattern\" value=\"'.'yyyy-MM-dd\"/>" + 
			"<param name=\"File\" value=\"__FILENAME__\"/>" + 
			"<param name=\"AppendToFile\" value=\"true\" />" + 
			"<param name=\"MaxSizeRollBackups\" value=\"30\" />" + 
			"<param name=\"RollingStyle\" value=\"Date\" />" + 
			"<param name=\"StaticLogFileName\" value=\"true\" />" + 
			"<layout type=\"log4net.Layout.PatternLayout\">" + 
			"<param name=\"ConversionPattern\" value=\"%d %5p [%t] %c{3} - %m%n\"/>" + 
			"</layout>" + 
			"</appender>" + 
			"<root>" + 
			"<level value=\"__LEVEL__\" />" + 
			"<appender-ref ref=\"RollingFileAppender\" />" + 
			"</root>" + 
			"</log4net>" + 
			"</configuration>";

		/// <summary>
		/// Initializes the logger
		/// </summary>
		public static void init() 
		{
			if(log4net.LogManager.GetRepository().Configured) 
			{
				ILog log = LogManager.GetLogger(typeof(Logger));
				log.Info("logger already configured");
			}
			else 
			{
				try 
				{
					String filenameS = NETSConfig.get("logFile");
					if(filenameS == null || filenameS.Equals("")) filenameS = DEFAULT_FILENAME;
					String levelS = NETSConfig.get("logLevel");
					if(levelS == null || levelS.Equals("")) levelS = DEFAULT_LEVEL;
					String configS = log4netConfigS.Replace("__FILENAME__", filenameS);
					configS = configS.Replace("__LEVEL__", levelS);
					MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(configS));
					XmlConfigurator.Configure(ms);
					ms.Close();
				} 
				catch (Exception e) 
				{
					// The defaults are written into the static template itself, so its
					// placeholders are gone once this branch has run.
					log4netConfigS = log4netConfigS.Replace("__FILENAME__", DEFAULT_FILENAME);
					log4netConfigS = log4netConfigS.Replace("__LEVEL__", DEFAULT_LEVEL);
					MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(log4netConfigS));
					XmlConfigurator.Configure(ms);
					ms.Close();
					ILog log = LogManager.GetLogger(typeof(Logger));
					log.Warn(e.Message + "\r\n" + e.StackTrace);
				}
			}
		}
	}
}
