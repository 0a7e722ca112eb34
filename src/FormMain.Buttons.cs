/*
 * Defines two custom WinForms buttons nested in FormMain, plus two delegate types for UI
 * callbacks. SwitchButton flips an on/off flag on each click and draws a bar near its bottom edge,
 * green when on and gray when off. PressButtonEx steps through labelled states on a timer while
 * the mouse is held down. It raises Click itself on a left-button release inside the button, then
 * shows its first label again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

using ftd2xx;

namespace UI01
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// The bar colour follows _active, which changes on click, through
        /// SetStateActive/SetStateIdle or through ActiveState; each of these triggers a repaint.
        /// </summary>
        public class SwitchButton : System.Windows.Forms.Button
        {
            bool _active;
            private const int _barMarginX = 8;
            private int _barMarginY = 5;
            private int _barHeight = 5;
            System.Drawing.Color _colorON = System.Drawing.Color.Green;
            System.Drawing.Color _colorOFF = System.Drawing.Color.Gray;

            public SwitchButton() : base()
            {
                this.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            }

            protected override void OnClick(EventArgs e)
            {
                // The flag flips before base.OnClick, so Click handlers already see the new state.
                _active = !_active;
                base.OnClick(e);
                this.Invalidate();
            }

            protected override void OnPaint(System.Windows.Forms.PaintEventArgs pevent)
            {
                base.OnPaint(pevent);

                /* paint bar at bottom */
                int x1 = _barMarginX;
                // y1 equals y2, so the bar is a horizontal line that the pen width makes BarHeight
                // thick. For example, a 100x40 button with the default values gives a line from
                // x=8 to x=92 at y=40-5-5=30.
                int y1 = Size.Height - _barHeight - _barMarginY;
                int x2 = Size.Width - _barMarginX;
                int y2 = Size.Height - _barHeight - _barMarginY;
                using (Pen p = new Pen(_active ? _colorON : _colorOFF))
                {
                    p.Width = _barHeight;
                    pevent.Graphics.DrawLine(p, x1, y1, x2, y2);
                }
            }

            /// <summary>
            /// Changes the state and repaints without raising Click, unlike a user click.
            /// </summary>
            public void SetStateActive()
            {
                _active = true;
                Invalidate();
            }
            public void SetStateIdle()
            {
                _active = false;
                Invalidate();
            }
             
            public int BarMarginY
            {
                get
                {
                    return _barMarginY;
                }
                set
                {
                    _barMarginY = value;
                    Invalidate();
                }
            }
            public int BarHeight
            {
                get
                {
                    return _barHeight;
                }
                set
                {
                    _barHeight = value;
                    Invalidate();
                }
            }
            public bool ActiveState
            {
                get
                {
                    return _active;
                }
                set
                {
                    _active = value;
                    Invalidate();
                }
            }
        }

        public class PressButtonEx : System.Windows.Forms.Button
        {
            /// <summary>
            /// StateNow indexes StateLabel and must stay below StateMax.
            /// </summary>
            int StateNow = 0;
            int StateMax = 1;
            int StateIntervalMs = 2000;
            string[] StateLabel = new string[1] { "BUTTON" };
            System.Timers.Timer StateTimer;

            public PressButtonEx() : base()
            {
                StateTimer = new System.Timers.Timer();
                // Elapsed is marshalled onto this control's UI thread, so the tick callback can
                // set Text directly.
                StateTimer.SynchronizingObject = this;
                StateTimer.Interval = StateIntervalMs;
                // Repeats every interval for as long as the button is held.
                StateTimer.AutoReset = true;
                StateTimer.Elapsed += new System.Timers.ElapsedEventHandler(StateTimerTickCallBack);
            }

            /// <summary>
            /// Left empty so no click path other than the explicit call in OnMouseUp raises Click.
            /// </summary>
            protected override void OnClick(EventArgs e)
            {
            }
            protected override void OnMouseDown(MouseEventArgs e)
            {
                StateTimer.Start();
                base.OnMouseDown(e);
            }
            protected override void OnMouseUp(MouseEventArgs e)
            {
                StateTimer.Stop();
                base.OnMouseUp(e);
                // Click handlers run before the reset below, so StateIndex still holds the state
                // shown at release. Only a left-button release over the button is a click.
                if (e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location))
                    base.OnClick(e);
                StateNow = 0;
                Text = StateLabel[0];
            }
            /// <summary>
            /// StateLabel gets StateCountMax slots, and entries past the given labels stay null.
            /// Text is not updated until the next tick or release, and the reset on release reads
            /// slot 0.
            /// </summary>
            public void SetStates(int StateCountMax, string[] StateLabelArray)
            {
                StateMax = StateCountMax;
                StateLabel = new string[StateMax];
                for (int i = 0; i < StateLabelArray.Length; i++)
                {
                    StateLabel[i] = StateLabelArray[i];
                }
            }
            public int StateIndex
            {
                get
                {
                    return StateNow;
                }
            }
            public int StateTimeIntervalMs
            {
                get
                {
                    // Timer.Interval is a double, so it is converted back to whole milliseconds.
                    return Convert.ToInt32(StateTimer.Interval);
                }
                set
                {
                    StateTimer.Interval = value;
                }
            }
            private void StateTimerTickCallBack(System.Object sender, System.Timers.ElapsedEventArgs e)
            {
                // Wraps around, so with StateMax 3 successive ticks give indexes 1, 2, 0, 1.
                StateNow++;
                if (StateNow >= StateMax)
                    StateNow = 0;
                Text = StateLabel[StateNow];
                Invalidate();
            }
        }

        /// <summary>
        /// Signature for a callback that takes a single float value.
        /// </summary>
        private delegate void ui_cb_display(float value);
        private delegate void ui_cb_paint_textbox(TextBox ctrl, Color color);
    }
}
