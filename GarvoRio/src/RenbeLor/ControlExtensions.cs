/*
 * Helpers that run an action on a control's GUI thread. MayInvoke waits for the action and
 * MayBeginInvoke only queues it. Once the control is disposed, both return without running
 * anything, and both run the action directly when the caller is already on that thread.
 */
using System;
using System.Windows.Forms;

namespace RenbeLor {
    public static class ControlExtensions {
        public static void Invoke(this Control control, Action action) { 
            control.Invoke((Delegate)action);
        }
        public static void MayInvoke(this Control control, Action action) { 
            if ( control.IsDisposed ) {
                return;
            }
            if ( control.InvokeRequired ) {
                control.Invoke((Delegate)action);
            } else {
                action();
            }
        }
        public static void MayBeginInvoke(this Control control, Action action) { 
            if ( control.IsDisposed ) {
                return;
            }
            if ( control.InvokeRequired ) {
                control.BeginInvoke((Delegate)action);
            } else {
                action();
            }
        }
    }
}
