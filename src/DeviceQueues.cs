using System.Collections.Generic;
using System.Linq;
using UniLib;


/// <summary>
/// Holds credited banknote amounts produced by the serial parser until the application collects
/// them; Enqueue and Dequeue share _lockObject so the serial thread and the caller can use it
/// concurrently.
/// </summary>
public class BillValidator : SharedObject
{
    private Queue<int> _queue;

    /// <summary>
    /// Constructor
    /// </summary>
    public BillValidator()
    {
        this._queue = new Queue<int>();
    }

    /// <summary>
    /// Destructor
    /// </summary>
    ~BillValidator()
    {
    }

    /// <summary>
    /// Enqueue to shared queue
    /// </summary>
    public void Enqueue(int item)
    {
        lock (this._lockObject)
        {
            this._queue.Enqueue(item);
        }
    }

    /// <summary>
    /// Dequeue from shared queue
    /// </summary>
    public int Dequeue()
    {
        // Zero doubles as "nothing queued", so a caller cannot tell an empty queue from a queued
        // zero.
        int nItem = 0;
        lock (this._lockObject)
        {
            if (this._queue.Count > 0)
                nItem = this._queue.Dequeue();
        }
        return nItem;
    }

}


/// <summary>
/// Holds card IDs read by the serial parser until the application collects them, guarded by the
/// same lock pattern as BillValidator.
/// </summary>
public class RFReader : SharedObject
{
    private Queue<string> _queue;

    /// <summary>
    /// Constructor
    /// </summary>
    public RFReader()
    {
        this._queue = new Queue<string>();
    }

    /// <summary>
    /// Destructor
    /// </summary>
    ~RFReader()
    {
    }

    /// <summary>
    /// Enqueue to shared queue
    /// </summary>
    public void Enqueue(string item)
    {
        lock (this._lockObject)
        {
            this._queue.Enqueue(item);
        }
    }

    /// <summary>
    /// Dequeue from shared queue
    /// </summary>
    public string Dequeue()
    {
        // An empty string means the queue had nothing to return.
        string item = "";
        lock (this._lockObject)
        {
            if (this._queue.Count > 0)
                item = this._queue.Dequeue();
        }
        return item;
    }

}
