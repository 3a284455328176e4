/*
 * Stand-in for the Windows CE libraries aygshell.dll and coredll.dll, for the two functions the
 * programs call to create the soft-keyboard preference (SIPPREF) window. This machine has no soft
 * keyboard, so both do nothing. Mapped to this library by <dllmap> in each program's App.config.
 */

/* aygshell.dll: registers the extra shell control classes; nothing to register here. */
int SHInitExtraControls(void)
{
	return 1;
}

/* coredll.dll: creates the SIPPREF window; no window is made. */
void *CreateWindowEx(unsigned int dwExStyle, const void *lpClassName, const void *lpWindowName,
	unsigned int dwStyle, int x, int y, int nWidth, int nHeight, void *hWndParent, void *hMenu,
	void *hInstance, void *lpParam)
{
	return 0;
}
