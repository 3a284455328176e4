/*
 * Starts the application by running a WikiForm built from the command-line arguments until that
 * form closes.
 */
using System;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki
{
	static class Program
	{
		[MTAThread]
		static void Main(string[] args)
		{
			Application.Run(new WikiForm(args));
		}
	}
}
