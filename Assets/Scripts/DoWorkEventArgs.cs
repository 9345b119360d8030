/*
 * Holds a work argument, a settable result and error, and a cancellation flag read from a
 * callback.
 */
using System;


public class DoWorkEventArgs : EventArgs
{
		private Func<bool> _canceled;

		public DoWorkEventArgs (object argument, Func<bool> canceled)
		{
				Argument = argument;
				// A null callback means never cancelled.
				_canceled = canceled ?? (() => false);
		}

		public bool IsCanceled {
				get {
						return _canceled ();
				}
		}

		public object Argument { get; private set; }

		public object Result { get; set; }

		public Exception Error { get; set; }
}
