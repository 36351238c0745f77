/*
 * Provides the application's logging facade over log4net. LogWriter lazily creates one shared
 * ApplicationLog. That instance loads the log4net section from the add-in's config file, points
 * the log file at the per-user folder, writes a machine-information banner and then serves all
 * writes. Each Write method checks the level first, then prefixes the message with the class and
 * method name of its caller, found by walking the stack past ApplicationLog and any ignored
 * classes. Every instance also applies a fixed layout pattern to file appenders, once at
 * construction and again whenever the log4net repository is reconfigured or reset.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Xml;
using System.Configuration;
using System.Management;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Config;
using log4net.Repository;

namespace TorleRen.Utils
{
    #region Log4Net implementation
    /// <summary>
    /// This class is used for log wrting purpose.
    /// To get the logger object use the class method GetLogger().This method will return a single instance of this class.
    /// </summary>
    public class LogWriter
    {
        #region Member Variable

        /// <summary>
        /// Shared instance; stays null until the first GetLogger call and is reused afterwards.
        /// </summary>
        private static IApplicationLog _MyLog;
        #endregion

        /// <summary>
        /// Method to get the Logger instance
        /// </summary>
        /// <returns>Logger Instance of IApplicationLog</returns>
        public static IApplicationLog GetLogger()
        {
            // The first call pays for reading the config file and writing the banner; later calls
            // only return the stored instance.
            if (_MyLog == null)
            {
                // All writes through GetLogger share this one named log4net logger; the calling
                // class appears only in each message prefix.
                _MyLog = new ApplicationLog("TorleRen");
            }
            return _MyLog;
        }
    }

    /// <summary>
    /// Main application log implementation
    /// </summary>
    public class ApplicationLog : IApplicationLog
    {
        private readonly log4net.ILog m_log;
        /// <summary>
        /// Full type names whose frames GetCallerMethodBase skips, in addition to ApplicationLog
        /// itself. It stays empty unless an ignoreNames constructor fills it.
        /// </summary>
        private ArrayList m_ignoreList = new ArrayList();
        /// <summary>
        /// Caller name first, message second. For example, WriteError("Load failed") called from
        /// Foo.Bar logs "Foo.Bar Load failed".
        /// </summary>
        private static readonly string messageFormat = "{0} {1}";

        /// <summary>
        /// Application log including class filtering via ignoreNames and the lack 
        /// there of.  Used for future possibilites with passing in names to ignore. 
        /// </summary>
        public ApplicationLog()
        {
            // The logger is named after the first two dot-separated parts of the caller's full
            // method name. For example, a caller TorleRen.Utils.Foo.Bar gives the logger name
            // TorleRen.Utils.
            string fullMethodName = GetCallerFullMethodName();

            string[] nameParts = fullMethodName.Split('.');

            m_log = LogManager.GetLogger(nameParts[0]+"."+nameParts[1]);

            Initialize();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ignoreNames">List of classes to not report as the calling method</param>
        public ApplicationLog(string[] ignoreNames)
        {
            // build ignore list
            BuildIgnoreList(ignoreNames);

            // The ignore list is filled before the caller lookup, so ignored wrapper classes are
            // already skipped when the logger name is chosen.
            string fullMethodName = GetCallerFullMethodName();

            string[] nameParts = fullMethodName.Split('.');

            m_log = LogManager.GetLogger(nameParts[0] + "." + nameParts[1]);

            Initialize();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ignoreNames">List of classes to not report as the calling method</param>
        /// <param name="config">XMLElement containing a log4net element</param>
        public ApplicationLog(string[] ignoreNames, XmlElement config)
        {
            // Applies the supplied log4net element before the logger is fetched, so the logger is
            // obtained under that configuration.
            XmlConfigurator.Configure(config);

            // build ignore list
            BuildIgnoreList(ignoreNames);

            string fullMethodName = GetCallerFullMethodName();

            string[] nameParts = fullMethodName.Split('.');

            m_log = LogManager.GetLogger(nameParts[0] + "." + nameParts[1]);

            Initialize();
        }

        public ApplicationLog(string loggerName)
        {
            ConfigXmlDocument xmlLoggerConfig = new ConfigXmlDocument();
            // ApplicationPath must end with a separator, since the file name is appended directly.
            xmlLoggerConfig.Load(PluginCustomConfiguration.ApplicationPath + @"TorleRen.dll.config");

            // The relative XPath finds the first log4net element at any depth below the root.
            XmlElement deflog4netElement = xmlLoggerConfig.DocumentElement.SelectSingleNode(".//log4net") as XmlElement;

            // Each occurrence of the bare name TorleRen.txt in the section is replaced with that
            // name inside the per-user folder, so the file appender writes there. The edit has to
            // happen before Configure reads the section.
            deflog4netElement.InnerXml = deflog4netElement.InnerXml.Replace("TorleRen.txt", HelperUtils.UserSpecialFolderPath + "TorleRen.txt");
            XmlConfigurator.Configure(deflog4netElement);


            // Configure has already run, so this named logger uses the appenders just loaded.
            m_log = LogManager.GetLogger(loggerName);
            Initialize();

            // Only this constructor writes the banner, and it is the one LogWriter.GetLogger uses.
            WriteDefaultHeading(m_log);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ignoreNames">List of classes to not report as the calling method</param>
        public ApplicationLog(string loggerName, string[] ignoreNames)
        {
            // build ignore list
            BuildIgnoreList(ignoreNames);

            // No Configure call here: the logger uses whatever configuration the repository
            // already holds.
            m_log = LogManager.GetLogger(loggerName);
            Initialize();
        }

        #region IApplicationLog Members

        public void WriteFatal(string message)
        {
            if (m_log.IsFatalEnabled)
            {
                // The level check comes first, so the stack walk inside GetCallerMethodName
                // happens only when the message will be written.
                m_log.Fatal(String.Format(messageFormat, GetCallerMethodName(), message));
            }
        }

        public void WriteFatal(string message, Exception exp)
        {
            if (m_log.IsFatalEnabled)
            {
                if (exp != null)
                {
                    // The exception's full text, including its stack trace, goes on the line after
                    // the prefixed message; a null exception falls back to the plain message.
                    m_log.Fatal(string.Format(messageFormat, GetCallerMethodName(), message) + Environment.NewLine + exp.ToString());
                }
                else
                {
                    m_log.Fatal(String.Format(messageFormat, GetCallerMethodName(), message));
                }
            }
        }

        public void WriteFatalFormatted(string FormattedMessage, params object[] parameters)
        {
            if (m_log.IsFatalEnabled)
            {
                // The caller's message is inserted into messageFormat as an argument, so its own
                // placeholders pass through untouched and log4net fills them from parameters
                // afterwards.
                m_log.FatalFormat(String.Format(messageFormat, GetCallerMethodName(), FormattedMessage), parameters);
            }
        }

        public void WriteError(string message)
        {
            if (m_log.IsErrorEnabled)
            {
                m_log.Error(String.Format(messageFormat, GetCallerMethodName(), message));
            }
        }

        public void WriteError(string message, Exception exp)
        {
            if (m_log.IsErrorEnabled)
            {
                if (exp != null)
                {
                    // Same layout as the Fatal overload: prefixed message, a newline, then the
                    // exception text.
                    m_log.Error(String.Format(messageFormat, GetCallerMethodName(), message) + Environment.NewLine + exp.ToString());
                }
                else
                {
                    m_log.Error(String.Format(messageFormat, GetCallerMethodName(), message));
                }
            }
        }

        public void WriteErrorFormatted(string FormattedMessage, params object[] parameters)
        {
            if (m_log.IsErrorEnabled)
            {
                m_log.ErrorFormat(String.Format(messageFormat, GetCallerMethodName(), FormattedMessage), parameters);
            }
        }

        public void WriteWarning(string message)
        {
            if (m_log.IsWarnEnabled)
            {
                m_log.Warn(String.Format(messageFormat, GetCallerMethodName(), message));
            }
        }

        public void WriteWarning(string message, Exception exp)
        {
            if (m_log.IsWarnEnabled)
            {
                if (exp != null)
                {
                    m_log.Warn(String.Format(messageFormat, GetCallerMethodName(), message) + Environment.NewLine + exp.ToString());
                }
                else
                {
                    m_log.Warn(String.Format(messageFormat, GetCallerMethodName(), message));
                }
            }
        }

        public void WriteWarningFormatted(string FormattedMessage, params object[] parameters)
        {
            if (m_log.IsWarnEnabled)
            {
                m_log.WarnFormat(String.Format(messageFormat, GetCallerMethodName(), FormattedMessage), parameters);
            }
        }

        public void WriteInfo(string message)
        {
            if (m_log.IsInfoEnabled)
            {
                m_log.Info(String.Format(messageFormat, GetCallerMethodName(), message));
            }
        }

        public void WriteInfo(string message, Exception exp)
        {
            if (m_log.IsInfoEnabled)
            {
                if (exp != null)
                {
                    m_log.Info(String.Format(messageFormat, GetCallerMethodName(), message) + Environment.NewLine + exp.ToString());
                }
                else
                {
                    m_log.Info(String.Format(messageFormat, GetCallerMethodName(), message));
                }
            }
        }

        public void WriteInfoFormatted(string FormattedMessage, params object[] parameters)
        {
            if (m_log.IsInfoEnabled)
            {
                // For example, WriteInfoFormatted("Loaded {0} items", 5) from Foo.Bar first
                // becomes "Foo.Bar Loaded {0} items" and is then written as "Foo.Bar Loaded 5
                // items".
                m_log.InfoFormat(String.Format(messageFormat, GetCallerMethodName(), FormattedMessage), parameters);
            }
        }

        public void WriteTrace(string message)
        {
            // Trace writes use log4net's Debug level, so they appear only when Debug is enabled.
            if (m_log.IsDebugEnabled)
            {
                m_log.Debug(String.Format(messageFormat, GetCallerMethodName(), message));
            }
        }

        public void WriteTrace(string message, Exception exp)
        {
            if (m_log.IsDebugEnabled)
            {
                if (exp != null)
                {
                    m_log.Debug(String.Format(messageFormat, GetCallerMethodName(), message) + Environment.NewLine + exp.ToString());
                }
                else
                {
                    m_log.Debug(String.Format(messageFormat, GetCallerMethodName(), message));
                }
            }
        }

        public void WriteTraceFormatted(string FormattedMessage, params object[] parameters)
        {
            if (m_log.IsDebugEnabled)
            {
                m_log.DebugFormat(String.Format(messageFormat, GetCallerMethodName(), FormattedMessage), parameters);
            }
        }

        /// <summary>
        /// The Is...Enabled properties pass log4net's level checks through, so callers can skip
        /// building expensive messages.
        /// </summary>
        public bool IsFatalEnabled
        {
            get
            {
                return m_log.IsFatalEnabled;
            }
        }

        public bool IsErrorEnabled
        {
            get
            {
                return m_log.IsErrorEnabled;
            }
        }

        public bool IsWarnEnabled
        {
            get
            {
                return m_log.IsWarnEnabled;
            }
        }

        public bool IsInfoEnabled
        {
            get
            {
                return m_log.IsInfoEnabled;
            }
        }

        public bool IsDebugEnabled
        {
            get
            {
                return m_log.IsDebugEnabled;
            }
        }
        #endregion

        #region reflection helpers

        /// <summary>
        /// This method goes out and traverses the stack to the first frame outside the logger.
        /// </summary>
        /// <param name="isStackTraceFull">True if the stack can be traced back to a caller outside 
        /// of the system and framework</param>
        /// <returns>Method base object of the caller of the logging method</returns>
        private MethodBase GetCallerMethodBase(out bool isStackTraceFull)
        {
            // Frame 0 of this trace is GetCallerMethodBase itself.
            StackTrace trace = new StackTrace();
            StackFrame frame = null;
            StackFrame prevframe = null;
            MethodBase method;
            int index = 0;
            isStackTraceFull = true;

            do
            {
                // Pre-incrementing starts the walk at frame 1. For a call from Foo.Bar through
                // WriteInfo and GetCallerMethodName, frames 1 and 2 belong to ApplicationLog and
                // frame 3, Foo.Bar, is returned.
                index++;
                frame = trace.GetFrame(index);
                method = frame.GetMethod();

                // A frame without method or type information stops the walk. The stack is marked
                // incomplete and the previous frame's method is returned; that frame is still
                // inside the logger or an ignored class. If there was no previous frame, the
                // result is null.
                if (trace == null || method == null || method.ReflectedType == null ||
                    method.ReflectedType.FullName == null || m_ignoreList == null)
                {
                    isStackTraceFull = false;
                    if (prevframe != null)
                    {
                        return prevframe.GetMethod();
                    }
                    else
                    {
                        return null;
                    }
                }

                // The first frame outside this class and the ignored classes is the caller.
                if (method.ReflectedType != typeof(ApplicationLog) && !m_ignoreList.Contains(method.ReflectedType.FullName))
                {
                    return method;
                }

                // Keeps this frame as the fallback for the incomplete-stack case above.
                prevframe = frame;
            } while (trace.FrameCount > (index + 1));

            // Reached only when every remaining frame belongs to the logger or an ignored class;
            // the method of the outermost frame examined is returned.
            return frame.GetMethod();
        }

        /// <summary>
        /// This method goes out and traverses up the methods to find the 'real' caller.
        /// </summary>
        /// <returns>String representing the full method name of the 'real' caller</returns>
        private string GetCallerFullMethodName()
        {
            MethodBase method;
            bool isStackTraceFull;
            // Starts empty, so a null method still produces a string.
            string name = string.Empty;

            method = GetCallerMethodBase(out isStackTraceFull);

            if (method != null && method.ReflectedType != null)
            {
                // Uses the namespace-qualified type name, which the constructors split on dots to
                // choose the logger name.
                name = method.ReflectedType.FullName + "." + method.Name;
            }

            if (!isStackTraceFull)
            {
                // Marks names from an incomplete stack walk; if no method was found, the result is
                // the marker alone.
                name = name + "*Unmanaged*";
            }

            return name;
        }

        /// <summary>
        /// This method goes out and traverses up the methods to find the 'real' caller.
        /// </summary>
        /// <returns>String representing the method name of the 'real' caller</returns>
        private string GetCallerMethodName()
        {
            MethodBase method;
            bool isStackTraceFull;
            string name = string.Empty;

            method = GetCallerMethodBase(out isStackTraceFull);

            if (method != null && method.ReflectedType != null)
            {
                // Uses the short type name to keep the per-message prefix brief, e.g. "Foo.Bar"
                // rather than the namespace-qualified form.
                name = method.ReflectedType.Name + "." + method.Name;
            }

            if (!isStackTraceFull)
            {
                name = name + "*Unmanaged*";
            }

            return name;
        }
        #endregion

        #region helper Methods

        private void BuildIgnoreList(string[] ignoreNames)
        {
            // ignoreNames must not be null, since foreach over null throws. Entries are compared
            // with ReflectedType.FullName, so they must be namespace-qualified type names.
            foreach (string name in ignoreNames)
            {
                m_ignoreList.Add(name);
            }
        }

        private void Initialize()
        {
            // The handlers and the layout are applied only once a logger has been obtained.
            if (m_log != null)
            {
                // register for configuration chanaged events
                m_log.Logger.Repository.ConfigurationChanged += new LoggerRepositoryConfigurationChangedEventHandler(Log4NetRepositoryConfigurationChanged);

                // Both events are handled, so the layout pattern is reapplied after either a reset
                // or a reconfiguration of the repository.
                m_log.Logger.Repository.ConfigurationReset += new LoggerRepositoryConfigurationResetEventHandler(Log4NetRepositoryConfigurationReset);

                // apply default convention; this will handle the case when the logger 
                // instance was somehow initialized without calling XmlConfigurator.Configure 
                // or if the configuration changed events don't block
                ApplyDefaultLogConventions(m_log);
            }
        }

        /// <summary>
        /// Applies the default log file naming and rolling conventions. 
        /// Defaults to display in TorleRen naming convention.
        /// </summary>
        private void ApplyDefaultLogConventions(ILog log)
        {
            // The appenders come from the whole repository, so the pattern reaches the file
            // appenders of every logger in it, not just this one.
            IAppender[] appenders = log.Logger.Repository.GetAppenders();

            for (int i = 0; i < appenders.Length; i++)
            {
                AppenderSkeleton appender = appenders[i] as AppenderSkeleton;
                // Matches FileAppender and its subclasses; other appender kinds keep their
                // configured layouts.
                if (appender is FileAppender)
                {
                    try
                    {
                        // A layout that is not a PatternLayout gives null here. The resulting
                        // exception is swallowed below, and that appender keeps its layout.
                        PatternLayout patternLayout = appender.Layout as PatternLayout;

                        // Each line holds the date to milliseconds, the level padded to 5, the
                        // thread padded to 3, the logger name padded to 36 and the message. The
                        // character with code 3 comes just before the newline.
                        patternLayout.ConversionPattern = "%date{dd/MM/yy HH:mm:ss.fff} | %-5level | %-3thread | %-36logger | %message " + Convert.ToChar(3) + "%newline";
                        // ActivateOptions makes log4net apply the changed ConversionPattern.
                        patternLayout.ActivateOptions();
                    }
                    catch
                    {
                        // swallow exceptions - log4net should handle all end-user facing messages
                    }
                }
            }
        }

        private void Log4NetRepositoryConfigurationReset(object sender, EventArgs e)
        {
            ApplyDefaultLogConventions(m_log);
        }

        /// <summary>
        /// Ensures that naming and rolling conventions are applied each time log4net is reconfigured. 
        /// This is required since log4net explicitly states that applied configurations replace any earlier configuration.
        /// </summary>
        private void Log4NetRepositoryConfigurationChanged(object sender, EventArgs e)
        {
            ApplyDefaultLogConventions(m_log);
        }
        #endregion

        #region Header

        private void WriteDefaultHeading(ILog log)
        {
            try
            {
                log.Info("********************************************************************************************");
                log.InfoFormat("**********   LocalTime= {0}, SystemTime(UTC)= {1} **********", DateTime.Now, DateTime.UtcNow);
                log.Info("********************************************************************************************");
                log.Info("                               Machine Specifications");
                log.Info("                               ----------------------");
                log.Info("");
                log.InfoFormat(" Hostname\t\t\t{0}", Environment.MachineName);

                try
                {
                    // GetComputerDomain throws when the machine is not joined to a domain; the
                    // catch turns that into a "Not in Domain" line.
                    log.InfoFormat(" Domain Name\t\t\t{0}", System.DirectoryServices.ActiveDirectory.Domain.GetComputerDomain().Name);
                }
                catch
                {
                    log.Info(" Domain Name\t\t\t- Not in Domain");
                }

                string ipaddresses = " IP Addresses\t\t\t";
                // All addresses resolved for the local host name go on one line, separated by
                // three spaces.
                foreach (System.Net.IPAddress IPA in System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()))
                {
                    ipaddresses = ipaddresses + IPA.ToString() + "   ";
                }
                log.Info(ipaddresses);


                log.Info("");


                bool is64BitProcess = false;

                //Which processor
                foreach (ManagementObject mo in new System.Management.ManagementClass("Win32_Processor").GetInstances())
                {
                    log.InfoFormat(" CPU Type         {0}", mo.Properties["Name"].Value);
                    log.InfoFormat(" # of Logical Processors\t{0}", Environment.ProcessorCount);

                    // CPU architecture ( x86 = 0, MIPS = 1, Alpha = 2, PowerPC = 3, ARM = 5, Itanium-based systems = 6, x64 = 9 )
                    UInt16 architecture = (UInt16)mo.Properties["Architecture"].Value;

                    // The 32/64 Bit line reports this first processor's Architecture value (9 per
                    // the comment above), not the bitness of the running process.
                    is64BitProcess = (architecture == 9);

                    break;
                }

                try
                {
                    // A failure while reading the memory size is ignored, so the rest of the
                    // banner is still written.
                    log.InfoFormat(" Memory size\t\t{0} MB", GetMemorySize());
                }
                catch
                { }

                log.Info("");
                log.InfoFormat(" OS Type\t\t\t{0}", Environment.OSVersion.VersionString);
                log.InfoFormat(" OS SP\t\t\t\t{0}", Environment.OSVersion.ServicePack);
                log.InfoFormat(" OS Version\t\t\t{0}", Environment.OSVersion.Version);
                log.InfoFormat(" 32/64 Bit\t\t\t{0} Bit", ((is64BitProcess) ? 64 : 32));

                log.Info("********************************************************************************************");
                log.Info("");
            }
            catch (Exception ex)
            {
                // Any other failure closes the banner with a separator and logs the exception as
                // an error, so constructing the logger does not throw because of banner data.
                log.Info("********************************************************************************************");
                log.ErrorFormat("Error while retrieving header data {0} ", ex.ToString());

            }
        }

        private long GetMemorySize()
        {
            ManagementObjectSearcher ramModule = new ManagementObjectSearcher("SELECT Capacity FROM Win32_PhysicalMemory");
            long sizeRAM = 0;

            foreach (ManagementObject objram in ramModule.Get())
            {
                // Capacity is a byte count for each physical memory module, and all modules are
                // summed.
                sizeRAM = sizeRAM + long.Parse(objram["Capacity"].ToString());
            }

            // Dividing by 1024 twice turns bytes into megabytes. For example, two modules of
            // 4294967296 bytes give 8589934592 / 1048576 = 8192 MB; integer division drops any
            // remainder.
            return sizeRAM / 1024 / 1024;
        }
        #endregion
    }
    #endregion
}
