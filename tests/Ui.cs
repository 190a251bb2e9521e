using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrilelixTests
{
	/// <summary>
	/// Drives WinForms controls as a user's input would: events go through the controls' own
	/// protected On* methods, and modal dialogs are answered from a timer while they are open.
	/// </summary>
	static class Ui
	{
		// The code looks for its data files beside the running program, which is the test host here.
		static Ui()
		{
			System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DBItemList.xml"),
				System.IO.Path.Combine(Application.StartupPath, "DBItemList.xml"), true);
			// Mono's file dialog falls back to the desktop when the folder it remembers is gone, and says so if that is missing too.
			System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
		}

		public static void Fire(Control c, string evt, EventArgs e)
		{
			c.GetType().GetMethod("On" + evt, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
				.Invoke(c, new object[] { e });
		}

		public static void Mouse(Control c, string evt, int x, int y, MouseButtons b = MouseButtons.Left)
		{
			Fire(c, evt, new MouseEventArgs(b, evt == "MouseMove" ? 0 : 1, x, y, 0));
		}

		/// <summary>A click as the windowing system delivers it: button down and up through c's window procedure.</summary>
		public static void Press(Control c, int x, int y, MouseButtons b = MouseButtons.Left)
		{
			int down = b == MouseButtons.Right ? 0x204 : 0x201;
			IntPtr key = (IntPtr)(b == MouseButtons.Right ? 2 : 1), at = (IntPtr)((y << 16) | x);
			Send(c, down, key, at);
			Send(c, down + 1, IntPtr.Zero, at);
		}

		public static void Send(Control c, int msg, IntPtr w, IntPtr l)
		{
			object[] m = { System.Windows.Forms.Message.Create(c.Handle, msg, w, l) };
			typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, m);
			Application.DoEvents();
		}

		public static T Field<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType) {
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (f != null) return (T)f.GetValue(o);
			}
			throw new MissingFieldException(name);
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).First();
		}

		/// <summary>Runs show() and answers each modal form of type T that opens meanwhile with answer.</summary>
		public static void Modal<T>(Action show, Action<T> answer) where T : Form
		{
			Answer(f => f is T, show, f => answer((T)f));
		}

		/// <summary>Calls a method of o by name, private ones included.</summary>
		public static object Call(object o, string name, params object[] args)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				if (m != null) {
					try { return m.Invoke(o, args); }
					catch (TargetInvocationException e) { throw e.InnerException; }
				}
			}
			throw new MissingMethodException(name);
		}

		/// <summary>The main window as Main starts it, with the given command-line arguments after the program path.</summary>
		public static WindowsApplication1.Form1 MainWindow(params string[] args)
		{
			WindowsApplication1.Form1 f = new WindowsApplication1.Form1();
			f.Args = new[] { "WindowsApplication1.exe" }.Concat(args).ToArray();
			f.Show();
			Application.DoEvents();
			return f;
		}

		public static PictureBox Sheet(out Form host)
		{
			host = new Form { Width = 900, Height = 1000 };
			PictureBox pb = new PictureBox { Width = 800, Height = 900, Image = new System.Drawing.Bitmap(800, 900) };
			host.Controls.Add(pb);
			host.Show();
			Application.DoEvents();
			return pb;
		}

		/// <summary>As Modal, for forms Mono keeps internal: "MessageBoxForm" for MessageBox.</summary>
		public static void Modal(string type, Action show, Action<Form> answer)
		{
			Answer(f => f.GetType().Name == type, show, answer);
		}

		static void Answer(Func<Form, bool> match, Action show, Action<Form> answer)
		{
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate {
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x));
				if (f != null) {
					timer.Stop();
					answer(f);
					if (f.Visible) f.Close();
				}
			};
			timer.Start();
			try { show(); } finally { timer.Stop(); timer.Dispose(); }
		}

		/// <summary>Runs show() and answers the file or folder dialogs that open meanwhile with paths in turn; returns the last filter.</summary>
		public static string File(Action show, params string[] paths)
		{
			string filter = null;
			System.Collections.Generic.List<Form> done = new System.Collections.Generic.List<Form>();
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate {
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.GetType().Name == "DialogForm" && !done.Contains(x));
				if (f == null || done.Count == paths.Length) return;
				object d = Field<object>(f, "owner");
				done.Add(f);
				if (d is FolderBrowserDialog) {
					((FolderBrowserDialog)d).SelectedPath = paths[done.Count - 1];
					Field<Button>(d, "okButton").PerformClick();
				} else {
					filter = ((FileDialog)d).Filter;
					Field<ComboBox>(d, "fileNameComboBox").Text = paths[done.Count - 1];
					Field<Button>(d, "openSaveButton").PerformClick();
				}
			};
			timer.Start();
			try { show(); } finally { timer.Stop(); timer.Dispose(); }
			return filter;
		}

		/// <summary>Runs show() and answers the MessageBox that opens meanwhile with r; returns its text.</summary>
		public static string Message(Action show, DialogResult r = DialogResult.OK)
		{
			string text = null;
			Modal("MessageBoxForm", show, f => { text = Field<string>(f, "msgbox_text"); f.DialogResult = r; });
			return text;
		}
	}
}
