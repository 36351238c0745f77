/*
 * Runs one of four forms on its own single-threaded-apartment thread, wrapped in an
 * ApplicationContext, with its own message loop. The caller passes an AutoResetEvent. The event is
 * set once the form is built and ThreadId is recorded, or when construction fails before that
 * point. A waiting caller can then read ThreadId and ApplicationCntx.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace TorleRen.Client.Outlook
{
	using TorleRen.Client.Configuration.ConfigurationWizard;
	using TorleRen.Client.Controls;
	using TorleRen.Client.Settings;

	public class UIThreadWrapper
	{
		ApplicationContext m_Cntx = null;
		AutoResetEvent m_Ev;
		int m_ThreadId;
		Type _formType;
		object _Param;

		public int ThreadId
		{
			get
			{
				return m_ThreadId;
			}

		}

		public ApplicationContext ApplicationCntx
		{
			get
			{
				return m_Cntx;
			}
		}

		/// <summary>
		/// Returns as soon as the thread starts. ApplicationCntx and ThreadId hold null and 0 until
		/// the new thread sets ev. The apartment state has to be set before Start.
		/// </summary>
		public UIThreadWrapper(AutoResetEvent ev, Type formType, object param)
		{
			this.m_Ev = ev;
			_formType = formType;
			_Param = param;
			Thread _Thread = new Thread(new ThreadStart(this.StartNewGuiThread));
			_Thread.Name = "TorleRen GUI Thread";
			_Thread.SetApartmentState(ApartmentState.STA);
			_Thread.Start();
		}

		private void StartNewGuiThread()
		{
			try
			{
				// Only these four window types are handled. For any other type m_Cntx stays null,
				// the next line throws, and the catch block signals ev and ends the thread.
				if (_formType == typeof(DalbenexAnalytics))
				{
					DalbenexAnalytics _InlookAnalytics = new DalbenexAnalytics(true);
					_InlookAnalytics.Init();
					m_Cntx = new ApplicationContext(_InlookAnalytics);
					m_Cntx.MainForm.WindowState = FormWindowState.Maximized;
				}
				else if (_formType == typeof(ConfigurationWizard))
				{
					m_Cntx = new ApplicationContext(new ConfigurationWizard(true));
					m_Cntx.MainForm.WindowState = FormWindowState.Normal;
				}
				else if (_formType == typeof(SettingsWindow))
				{
					m_Cntx = new ApplicationContext(new SettingsWindow(true));
					m_Cntx.MainForm.WindowState = FormWindowState.Normal;
				}
				else if (_formType == typeof(Notification))
				{
					m_Cntx = new ApplicationContext(new Notification(_Param.ToString(), true));
					m_Cntx.MainForm.WindowState = FormWindowState.Normal;
				}
				m_Cntx.MainForm.Visible = true;
				m_Cntx.MainForm.ShowInTaskbar = true;
				m_Cntx.MainForm.StartPosition = FormStartPosition.Manual;
				m_ThreadId = Thread.CurrentThread.ManagedThreadId;

                // This is set before Application.Run because Run blocks until the main form
                // closes.
                if (m_Ev != null)
				    m_Ev.Set();

				Application.Run(m_Cntx);
			}
			catch
			{
				// A ThreadId of 0 means the event was never set, so a waiter is released once. An
				// exception thrown from Application.Run is swallowed without signalling again.
				if (m_Ev != null && m_ThreadId == 0)
					m_Ev.Set();
			}
		}
	}
}
