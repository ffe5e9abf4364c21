using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LanriMex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanriMex.Tests
{
	/// <summary>
	/// One run of the program as Program.Main starts it, Application.Run(new MainMenu()), in a
	/// fresh working folder (its C:\ paths land there under MONO_IOMAP=all), with the collar
	/// stand-in from stubs/ as its own process on a pty at /dev/ttyUSB0. Every form the program
	/// opens over the main menu, message boxes included, is handed to the test in order by Next;
	/// the test answers it with Reply.
	/// </summary>
	public sealed class Session : IDisposable
	{
		public static readonly string Root = FindRoot();
		public readonly string Dir;
		public readonly string Gps;
		public readonly string DataFile;
		public MainMenu Menu;
		Process collar;
		volatile Control pump;
		readonly ConcurrentQueue<Form> opened = new ConcurrentQueue<Form>();
		readonly HashSet<Form> seen = new HashSet<Form>();
		readonly ManualResetEvent ended = new ManualResetEvent(false);
		Exception failure;
		Thread ui;

		/// <summary>
		/// data edits the stand-in's data file before it starts; model picks W500 or W501; setup
		/// prepares the working folder before the program starts.
		/// </summary>
		public Session(string model = "W500", Func<string, string> data = null, Action<Session> setup = null)
		{
			Dir = Path.Combine(Path.GetTempPath(), "lanrimex-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(Dir);
			Gps = Path.Combine(Dir, "C:", "Northwind Labs", "GPS");
			DataFile = Path.Combine(Dir, "collar.txt");
			string text = File.ReadAllText(Path.Combine(Root, "stubs", "collar.txt"));
			File.WriteAllText(DataFile, data == null ? text : data(text));
			StartCollar();
			if (setup != null) setup(this);
			// Each run has a program thread of its own, so a program that does not close holds up
			// no later test.
			ui = new Thread(Run);
			ui.SetApartmentState(ApartmentState.STA);
			ui.IsBackground = true;
			ui.Start();
			Dialog start = Next();
			Assert.Equal("Attach wildlink to computer.", start.Message);
			start.Reply(DialogResult.OK);
			Until(() => Menu != null && Field<int>("m_intTicks") > 0 && !Field<System.Windows.Forms.Timer>("timer1").Enabled, 30);
			if (model == "W501") Do(() => Field<ComboBox>("ProductModel").Text = "W501");
		}

		void StartCollar()
		{
			collar = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(Root, "stubs", "collar.sh") + "\" \"" + DataFile + "\" /dev/ttyUSB0")
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
			});
			string line;
			while ((line = collar.StandardOutput.ReadLine()) != null && !line.StartsWith("collar ready")) { }
			Assert.NotNull(line);
		}

		void Run()
		{
			Environment.CurrentDirectory = Dir;
			try
			{
				// A hidden control of the program's thread, through which the test reaches it from
				// the start, before the main menu exists, to after it has closed.
				Control p = new Control();
				p.CreateControl();
				IntPtr created = p.Handle;
				pump = p;
				Menu = new MainMenu();
				Application.Run(Menu);
			}
			catch (Exception e)
			{
				failure = e;
			}
			finally
			{
				ended.Set();
			}
		}

		/// <summary>
		/// The next form opened over the main menu, waited for up to the given seconds.
		/// </summary>
		public Dialog Next(int seconds = 60)
		{
			Form f = null;
			Until(() =>
			{
				Get(() =>
				{
					// Only this run's forms: one left by an earlier run belongs to a thread that may be gone.
					foreach (Form o in Application.OpenForms)
					{
						if (o != Menu && o.Visible && !o.InvokeRequired && seen.Add(o)) opened.Enqueue(o);
					}
					return 0;
				});
				return opened.TryDequeue(out f);
			}, seconds);
			return new Dialog(this, f);
		}

		/// <summary>
		/// Runs an action on the program's thread without waiting: a click may open a modal loop.
		/// </summary>
		public void Do(Action a)
		{
			Pump().BeginInvoke(a);
		}

		/// <summary>
		/// Runs a function on the program's thread and returns its result, waiting up to five minutes.
		/// </summary>
		public T Get<T>(Func<T> f)
		{
			IAsyncResult r = Pump().BeginInvoke(f);
			if (!r.AsyncWaitHandle.WaitOne(300000)) throw new TimeoutException("the program's thread did not answer");
			return (T)pump.EndInvoke(r);
		}

		Control Pump()
		{
			Until(() => pump != null || Ended, 60);
			if (pump == null) throw new InvalidOperationException("the program's thread ended before it started", failure);
			return pump;
		}

		public T Field<T>(string name)
		{
			return Field<T>(Menu, name);
		}

		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>
		/// Clicks a main menu button the way a user does.
		/// </summary>
		public void Click(string button)
		{
			Do(() => Field<Button>(button).PerformClick());
		}

		/// <summary>
		/// Double-clicks the logo, which shows RemoteReset and gps.
		/// </summary>
		public void DoubleClickLogo()
		{
			Do(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<PictureBox>("logo"), new object[] { EventArgs.Empty }));
		}

		/// <summary>
		/// Waits for the next message box and checks its caption, then answers it.
		/// </summary>
		public string Expect(string caption, DialogResult answer = DialogResult.OK, int seconds = 120)
		{
			Dialog d = Next(seconds);
			Assert.Equal(caption, d.Caption);
			d.Reply(answer);
			return d.Message;
		}

		public bool Ended
		{
			get { return ended.WaitOne(0); }
		}

		public string ReadData()
		{
			return File.ReadAllText(DataFile);
		}

		public string[] GpsFiles(string pattern)
		{
			return Directory.Exists(Gps) ? Directory.GetFiles(Gps, pattern) : new string[0];
		}

		public static void Until(Func<bool> done, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!done())
			{
				if (DateTime.Now > end) throw new TimeoutException("waited " + seconds + " s");
				Thread.Sleep(50);
			}
		}

		public void Dispose()
		{
			// Open forms are answered first: the menu closes only when none is left over it. Asked
			// again until the program's loop ends; a quit is posted when closing does not end it.
			for (int i = 0; i < 10 && !Ended; i++)
			{
				int tries = i;
				Do(() =>
				{
					List<Form> over = new List<Form>(Application.OpenForms.Cast()).FindAll(f => f != Menu && f.Visible && !f.InvokeRequired);
					foreach (Form f in over) f.DialogResult = DialogResult.Cancel;
					// A disabled menu is still under a modal loop that is ending: closing it then is lost.
					if (over.Count > 0 || !Menu.Enabled) return;
					if (tries < 5 && !Menu.IsDisposed) Menu.Close();
					else Application.ExitThread();
				});
				ended.WaitOne(2000);
			}
			// A thread that still runs (seen after a port-gone job, whose closed menu leaves a
			// message loop that ExitThread does not end) is aborted: left running, it takes X events
			// that the next run's thread waits for.
			if (!Ended)
			{
				ui.Abort();
				ended.WaitOne(10000);
			}
			if (collar != null)
			{
				Process.Start("kill", "-TERM " + collar.Id).WaitForExit();
				collar.WaitForExit(10000);
			}
			try { Directory.Delete(Dir, true); } catch (IOException) { }
		}

		static string FindRoot()
		{
			string d = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(d, "stubs"))) d = Path.GetDirectoryName(d.TrimEnd('/'));
			return d;
		}
	}

	/// <summary>
	/// A form the program opened: its caption, and for a message box its text.
	/// </summary>
	public sealed class Dialog
	{
		public readonly Form Form;
		public readonly string Caption;
		public readonly string Message;

		readonly Session session;

		public Dialog(Session s, Form f)
		{
			session = s;
			Form = f;
			Caption = s.Get(() => f.Text);
			FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			Message = text == null ? null : (string)text.GetValue(f);
		}

		public T Control<T>(string name)
		{
			return Session.Field<T>(Form, name);
		}

		/// <summary>
		/// Runs an action on the program's thread, for setting this form's controls.
		/// </summary>
		public void Do(Action a)
		{
			session.Get(() => { a(); return 0; });
		}

		public void Click(string button)
		{
			Form.BeginInvoke(new Action(() => Control<Button>(button).PerformClick()));
		}

		public void Reply(DialogResult answer)
		{
			Form.BeginInvoke(new Action(() => Form.DialogResult = answer));
		}
	}

	static class FormCollectionExtensions
	{
		public static IEnumerable<Form> Cast(this FormCollection forms)
		{
			foreach (Form f in forms) yield return f;
		}
	}
}
