using System;
using System.Windows.Forms;

namespace Zenvitor.AirPlayer.Controls
{
    /// <summary>
    /// A RichTextBox that reads as a label: read-only, no border, no tab stop and no caret, so
    /// parts of its text can take their own colour and font.
    /// </summary>
    public class RtfLabel : RichTextBox
    {
        public RtfLabel()
        {
            ReadOnly = true;
            TabStop = false;
            BorderStyle = BorderStyle.None;
            ScrollBars = RichTextBoxScrollBars.None;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            User32.HideCaret(Handle);
        }
    }
}
