// Stand-in for the HTML renderer of Mono's WebBrowser control: the engine it loads as "mono-webkit" when
// MONO_BROWSER_ENGINE=webkit. It renders nothing (the page is the file on disk); for each navigation it raises
// LoadStarted, LoadCommited and LoadFinished, which the control turns into Navigating, Navigated and DocumentCompleted.
using System;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

#pragma warning disable 67 // events of the interface that a renderer without pages never raises

namespace Mono.WebKit
{
	public class WebBrowser : IWebBrowser, INavigation
	{
		private string url;

		public event AlertEventHandler Alert;
		public event ContextMenuEventHandler ContextMenuShown;
		public event CreateNewWindowEventHandler CreateNewWindow;
		public event EventHandler Focus;
		public event NodeEventHandler KeyDown;
		public event NodeEventHandler KeyPress;
		public event NodeEventHandler KeyUp;
		public event LoadCommitedEventHandler LoadCommited;
		public event LoadFinishedEventHandler LoadFinished;
		public event LoadStartedEventHandler LoadStarted;
		public event NodeEventHandler MouseClick;
		public event NodeEventHandler MouseDoubleClick;
		public event NodeEventHandler MouseDown;
		public event NodeEventHandler MouseEnter;
		public event NodeEventHandler MouseLeave;
		public event NodeEventHandler MouseMove;
		public event NodeEventHandler MouseUp;
		public event NavigationRequestedEventHandler NavigationRequested;
		public event ProgressChangedEventHandler ProgressChanged;
		public event SecurityChangedEventHandler SecurityChanged;
		public event StatusChangedEventHandler StatusChanged;

		/// <summary>
		/// Called by the control with its window: there is nothing to load, so the renderer is ready.
		/// </summary>
		public bool Load(IntPtr handle, int width, int height)
		{
			return true;
		}

		/// <summary>
		/// Goes to a URL: raises the three load events with it, as a renderer does once the page is in.
		/// </summary>
		public void Go(string url)
		{
			this.url = url;
			if (LoadStarted != null)
				LoadStarted(this, new LoadStartedEventArgs(url, ""));
			if (LoadCommited != null)
				LoadCommited(this, new LoadCommitedEventArgs(url));
			Reload();
		}

		/// <summary>
		/// Reloads the current URL: raises LoadFinished again.
		/// </summary>
		public void Reload()
		{
			if (LoadFinished != null)
				LoadFinished(this, new LoadFinishedEventArgs(url));
		}

		public void Reload(ReloadOption option)
		{
			Reload();
		}

		public INavigation Navigation { get { return this; } }
		public bool Initialized { get { return true; } }
		public IDocument Document { get { return null; } }
		public IWindow Window { get { return null; } }
		public bool Offline { get { return false; } set { } }
		public bool CanGoBack { get { return false; } }
		public bool CanGoForward { get { return false; } }
		public int HistoryCount { get { return 0; } }

		public void Activate() { }
		public void Deactivate() { }
		public void ExecuteScript(string script) { }
		public void FocusIn(FocusOption focus) { }
		public void FocusOut() { }
		public void Render(byte[] data) { }
		public void Render(string html) { }
		public void Render(string html, string uri, string contentType) { }
		public void Resize(int width, int height) { }
		public void Shutdown() { }
		public bool Back() { return false; }
		public bool Forward() { return false; }
		public void Go(int index) { }
		public void Go(string url, LoadFlags flags) { }
		public void Go(int index, bool relative) { }
		public void Home() { }
		public void Stop() { }
	}
}
