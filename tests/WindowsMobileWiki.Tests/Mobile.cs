using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Windows_Mobile_Wiki;

/// <summary>
/// What the mobile tests share: the program's files beside its executable, its private handlers and
/// fields, and its modal dialogs.
/// </summary>
static class Mobile
{
	public static string BinFile(string name)
	{
		return Path.Combine(Path.GetDirectoryName(typeof(WikiForm).Assembly.Location), name);
	}

	/// <summary>The page the browser shows: the HTML the program wrote for it.</summary>
	public static string ShownPage()
	{
		return File.ReadAllText(BinFile("wikipage.htm"));
	}

	/// <summary>Calls a private method; a handler called without arguments gets (null, EventArgs.Empty).</summary>
	public static object Call(object owner, string method, params object[] args)
	{
		if (args.Length == 0)
			args = new object[] { null, EventArgs.Empty };
		return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
	}

	public static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	/// <summary>Runs the action once on the modal dialog of type T, from the loop that shows it; the action closes it.</summary>
	public static void WhenShown<T>(Action<T> action) where T : Form
	{
		EventHandler idle = null;
		idle = (s, e) =>
		{
			T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
			if (dialog == null) return;
			Application.Idle -= idle;
			action(dialog);
		};
		Application.Idle += idle;
	}
}
