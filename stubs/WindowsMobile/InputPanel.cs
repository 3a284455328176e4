// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the soft input panel (on-screen keyboard) of a
// Windows Mobile device. This machine has a real keyboard, so the panel is never shown: Enabled stays
// false unless code sets it, and its Bounds are empty.
using System;
using System.Drawing;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        private bool enabled;

        public event EventHandler EnabledChanged;

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value) return;
                enabled = value;
                if (EnabledChanged != null) EnabledChanged(this, EventArgs.Empty);
            }
        }

        public Rectangle Bounds
        {
            get { return Rectangle.Empty; }
        }
    }
}
