using System;
using System.Threading;

/// <summary>
/// Runs DoWork on a thread-pool thread, then raises RunWorkerCompleted on that same thread with
/// the handler's Result, the exception it threw (or set as Error) and whether CancelAsync was
/// called. The handler polls DoWorkEventArgs.IsCanceled to stop early.
/// </summary>
public class BackgroundWorker
{
    private volatile bool cancelRequested;

    public event EventHandler<DoWorkEventArgs> DoWork;

    public event EventHandler<RunWorkerCompletedEventArgs> RunWorkerCompleted;

    public bool IsBusy { get; private set; }

    public void RunWorkerAsync(object argument = null)
    {
        if (IsBusy)
        {
            throw new InvalidOperationException("The worker is already running.");
        }

        IsBusy = true;
        cancelRequested = false;
        ThreadPool.QueueUserWorkItem(_ => Run(argument));
    }

    public void CancelAsync()
    {
        cancelRequested = true;
    }

    private void Run(object argument)
    {
        var work = new DoWorkEventArgs(argument, () => cancelRequested);

        try
        {
            if (DoWork != null)
            {
                DoWork(this, work);
            }
        }
        catch (Exception ex)
        {
            work.Error = ex;
        }

        IsBusy = false;

        if (RunWorkerCompleted != null)
        {
            RunWorkerCompleted(this, new RunWorkerCompletedEventArgs(work.Result, work.Error, cancelRequested));
        }
    }
}
