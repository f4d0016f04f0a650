using System.Windows.Threading;
using System.Threading;

/// <summary>
/// Extension methods for the Windows Presentation Foundation Dispatcher class
/// </summary>
public static class DispatcherExtensions
{
    /// <summary>
    /// Tests if access rights are available and accesses the object using the dispatcher only when necessary
    /// </summary>
    /// <param name="dispatcher">The reference to the dispatcher.</param>
    /// <param name="task">The task to execute</param>
    public static void RunWithAccess(this Dispatcher dispatcher, ThreadStart task)
    {
        RunWithAccess(dispatcher, false, DispatcherPriority.Normal, task);
    }

    /// <summary>
    /// Tests if access rights are available and accesses the object using the dispatcher only when necessary
    /// </summary>
    /// <param name="dispatcher">The reference to the dispatcher.</param>
    /// <param name="priority">The priority of the operation</param>
    /// <param name="task">The task to execute</param>
    public static void RunWithAccess(this Dispatcher dispatcher, DispatcherPriority priority, ThreadStart task)
    {
        RunWithAccess(dispatcher, false, priority, task);
    }

    /// <summary>
    /// Tests if access rights are available and accesses the object using the dispatcher only when necessary
    /// </summary>
    /// <param name="dispatcher">The reference to the dispatcher.</param>
    /// <param name="alwaysBlock"><b>true</b> to explicitly block for the operation in all threading instances, <b>false</b> otherwise</param>
    /// <param name="task">The task to execute</param>
    public static void RunWithAccess(this Dispatcher dispatcher, bool alwaysBlock, ThreadStart task)
    {
        RunWithAccess(dispatcher, alwaysBlock, DispatcherPriority.Normal, task);
    }

    /// <summary>
    /// Tests if access rights are available and accesses the object using the dispatcher only when necessary
    /// </summary>
    /// <param name="dispatcher">The reference to the dispatcher.</param>
    /// <param name="alwaysBlock"><b>true</b> to explicitly block for the operation in all threading instances, <b>false</b> otherwise</param>
    /// <param name="priority">The priority of the operation</param>
    /// <param name="task">The task to execute</param>
    public static void RunWithAccess(this Dispatcher dispatcher, bool alwaysBlock, DispatcherPriority priority, ThreadStart task)
    {
        // CheckAccess is true only on the dispatcher's own thread. On that thread the task runs
        // inline, even when alwaysBlock is set.
        if (!dispatcher.CheckAccess())
        {
            if (alwaysBlock)
            {
                // Invoke blocks the caller until the task has run on the dispatcher thread. A
                // caller holding a lock that the UI thread is waiting on will deadlock here.
                dispatcher.Invoke(priority, task);
            }
            else
            {
                // BeginInvoke queues the task and returns at once, so the task may run after this
                // method has returned.
                dispatcher.BeginInvoke(priority, task);
            }
        }
        else
        {
            task();
        }

    }
    
    /// <summary>
    /// Runs the task directly when access rights are not available, otherwise runs it on a thread pool thread.
    /// Opposite behavior to RunWithAccess.
    /// </summary>
    /// <param name="dispatcher">The reference to the dispatcher.</param>
    /// <param name="task">The task to execute</param>
    public static void RunWithoutAccess(this Dispatcher dispatcher, ThreadStart task)
    {
        // Off the UI thread, the task runs inline on the caller's thread.
        if (!dispatcher.CheckAccess())
        {
            task();
        }
        else
        {
            // On the UI thread, the task moves to a pool thread so it does not block the
            // dispatcher. It finishes after this method returns, and exceptions it throws are not
            // seen by the caller.
            ThreadPool.QueueUserWorkItem(
              stateInfo =>
              {
                  task();
              }
            );
        }

    }
}
