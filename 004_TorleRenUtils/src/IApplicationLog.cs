using System;

namespace TorleRen.Utils
{
    /// <summary>
    /// Application Log interface declaration
    /// </summary>
	public interface IApplicationLog
	{
        /// <summary>
        /// Writes the fatal message to the log.
        /// </summary>
        /// <param name="message">The message.</param>
		void WriteFatal(string message);

        /// <summary>
        /// Writes the fatal message to the log.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="exp">The exception.</param>
        void WriteFatal(string message, Exception exp);

        /// <summary>
        /// Writes the error message to the log.
        /// </summary>
        /// <param name="message">The message.</param>
		void WriteError(string message);

        /// <summary>
        /// Writes the error message to the log.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="exp">The exception.</param>
        void WriteError(string message, Exception exp);

        /// <summary>
        /// Writes the warning message to the log.
        /// </summary>
        /// <param name="message">The message.</param>
		void WriteWarning(string message);

        /// <summary>
        /// Writes the warning message to the log.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="exp">The exception.</param>
        void WriteWarning(string message, Exception exp);

        /// <summary>
        /// Writes the info message to the log.
        /// </summary>
        /// <param name="message">The message.</param>
		void WriteInfo(string message);

        /// <summary>
        /// Writes the info message to the log.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="exp">The exception.</param>
        void WriteInfo(string message, Exception exp);

        /// <summary>
        /// Writes the trace message to the log.
        /// </summary>
        /// <param name="message">The message.</param>
		void WriteTrace(string message);

        /// <summary>
        /// Writes the trace message to the log.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="exp">The exception.</param>
        void WriteTrace(string message, Exception exp);

        /// <summary>
        /// Gets a value indicating whether this instance is fatal enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is fatal enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsFatalEnabled { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is error enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is error enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsErrorEnabled { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is warn enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is warn enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsWarnEnabled { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is info enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is info enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsInfoEnabled { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is debug enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is debug enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsDebugEnabled { get; }
	}
}
