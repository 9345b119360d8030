/*
 * An immutable record of a finished background job: its result, any error and whether it was
 * cancelled, all fixed at construction.
 */
using System;


public class RunWorkerCompletedEventArgs : EventArgs
{
		public RunWorkerCompletedEventArgs (object result, Exception error, bool canceled)
		{
				Result = result;
				Error = error;
				IsCanceled = canceled;
		}

		public bool IsCanceled { get; private set; }

		public object Result { get; private set; }

		public Exception Error { get; private set; }
}
