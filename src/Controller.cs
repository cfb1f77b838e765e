/*
 * Runs a batch job on a background thread that feeds work units from a DataManager to
 * ProcessingThread workers and saves their results back through it. Callers construct it, call
 * StartProcessing, then poll Finished or block in WaitUntilThreadHasStopped, and may call
 * StopProcessing to end early. The loop alternates between topping up each worker's input queue,
 * sized from the rows still remaining, and draining their output queues. Once input runs out every
 * worker is told to finish, and the loop ends when all report Finished.
 */
using System.Threading;
using System.Windows.Forms;

namespace MPMileage
{
  internal class ProcessingParams
  {
    // Sleep periods
    internal const int SleepPeriod = 250;

    // Batch sizes
    internal const int MinQueueSize = 20;
    internal const int MinBatchSize = 5;
    internal const int MaxBatchSize = 1000;
    internal const int OutputBatchSize = 10;
  }

  internal class Controller
  {
    // The parameter model
    private ParameterModel myPM;

    // The controlled thread
    private Thread myThread;

    // The data manager
    private DataManager myDM;

    // Execution state
    private bool _bStopNow, _bFinished, _bError;

    private int _nThreads;
    private ProcessingThread[] _thProcessors;

    // Batch sizes
    private int nMinQueueSize;
    private int nInputBatchSize;

    /// <summary>
    /// Only the DataManager is created here; it is opened, and workers started, in DoProcessing.
    /// </summary>
    internal Controller(ParameterModel pm)
    {
      myPM = pm;
      myDM = new DataManager(pm);

      // Execution state
      _bFinished = false;
      _bStopNow = false;
      _bError = false;
    }

    internal DataManager DataManager {
      get {
        return(myDM);
      }
    }

    /// <summary>
    /// Flags are reset before Start so nothing the new thread sets early can be cleared afterwards.
    /// </summary>
    internal void StartProcessing()
    {
      ThreadStart ts = new ThreadStart(DoProcessing);
      myThread = new Thread(ts);

      _bFinished = false;
      _bStopNow = false;
      _bError = false;
      myThread.Start();
    }

    /// <summary>
    /// Only raises a flag; the background thread sees it at its next check, stops the workers and
    /// closes the data, so poll Finished to know when that is done.
    /// </summary>
    internal void StopProcessing()
    {
      _bStopNow = true;
    }

    internal bool Finished {
      get {
        return(_bFinished);
      }
    }

    internal bool Error {
      get {
        return(_bError);
      }
    }

    internal bool StoppedByUser {
      get {
        return(_bStopNow);
      }
    }

    internal int RowsCompleted {
      get {
        return(myDM.RowsWritten);
      }
    }

    internal int TotalDataRows {
      get {
        return(myDM.TotalInputRows);
      }
    }

    internal int RowsSkipped {
      get {
        return(myDM.RowsSkipped);
      }
    }

    /// <summary>
    /// Polls every SleepPeriod (250 ms) until DoProcessing sets _bFinished, which happens only
    /// after the DataManager is closed.
    /// </summary>
    internal void WaitUntilThreadHasStopped()
    {
      while(!_bFinished) {
        System.Threading.Thread.Sleep(ProcessingParams.SleepPeriod);
      }
    }

    /// <summary>
    /// Aims at about two batches per worker, clamped to MinBatchSize..MaxBatchSize, and refills a
    /// worker whose queue is below half a batch but never uses a threshold under MinQueueSize.
    /// Example: 10,000 rows and 4 threads give 1,250, clamped to 1,000, threshold 500; 30 rows and
    /// 4 threads give 3, raised to 5, threshold 20.
    /// </summary>
    private void SetQueueSizeParameters(int nRowsRemaining)
    {
      nInputBatchSize = nRowsRemaining / (2 * _nThreads);
      if(nInputBatchSize < ProcessingParams.MinBatchSize) {
        nInputBatchSize = ProcessingParams.MinBatchSize;
      }
      else if(nInputBatchSize > ProcessingParams.MaxBatchSize) {
        nInputBatchSize = ProcessingParams.MaxBatchSize;
      }

      nMinQueueSize = nInputBatchSize / 2;
      if(nMinQueueSize < ProcessingParams.MinQueueSize) {
        nMinQueueSize = ProcessingParams.MinQueueSize;
      }
    }

    private void DoProcessing()
    {
      if(!myDM.OpenForProcessing()) {
       // The run ends as an error, with no thread started.
       _bError = true;
       MessageBox.Show("Could not open the database.", "MPMileage: Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      // Once a worker reports an error no more are created, leaving null slots, which is why the
      // shutdown loops check for null.
      _nThreads = myPM.NumberOfThreads;
      _thProcessors = new ProcessingThread[_nThreads];
      for(int ctr = 0; (ctr < _nThreads) && (!_bError); ctr++) {
        _thProcessors[ctr] = new ProcessingThread(myPM, ctr);
        _thProcessors[ctr].StartProcessing();
        if(_thProcessors[ctr].Error) {
          _bError = true;
          break;
        }
      }

      // Cleared once the DataManager returns no more work units; after that the loop only drains
      // results.
      bool bNeedsLaunch = true;
      while((!_bStopNow) && (!_bError)) {
        bool bCompleted, bActionTaken = false;
        int ctr, nSize;

        if(bNeedsLaunch) {
          SetQueueSizeParameters(myDM.RowsRemaining);

          // Launch each idle thread with a new batch of work
          bool bSomeThreadStarved = false;
          foreach(ProcessingThread th in _thProcessors) {
            _bError = th.Error;
            if(_bError || _bStopNow) {
              break;
            }
            // A worker below the threshold gets up to one batch; a null from FetchNextWorkUnit
            // means input is exhausted.
            if(th.InputSize < nMinQueueSize) {
              for(ctr = 0; (ctr < nInputBatchSize) && (!bSomeThreadStarved) && (!_bStopNow); ctr++) {
                WorkUnit wu = myDM.FetchNextWorkUnit();
                if(wu == null) {
                  bSomeThreadStarved = true;
                }
                else {
                  th.AddWork(wu);
                }
              }
              bActionTaken = true;
            }
            if(bSomeThreadStarved) {
              // There's no point in going any further: a thread will starve unless the data gets here faster
              // Let's get that data in gear.
              break;
            }
          }

          // Reminder: we ran out of data
          if(bSomeThreadStarved) {
            // Every worker, not just the one that ran short, is switched to StopWhenCompleted so
            // that all can eventually report Finished.
            foreach(ProcessingThread th in _thProcessors) {
              th.StopWhenCompleted();
            }
            bNeedsLaunch = false;
          }
        }

        // See if the threads have completed any work units
        bCompleted = true;
        foreach(ProcessingThread th in _thProcessors) {
          _bError = _bError || th.Error;
          if(_bError || _bStopNow) {
            break;
          }
          // bCompleted stays true only if every worker checked is Finished; its output is still
          // drained on this pass before the break below.
          bCompleted = bCompleted && th.Finished;
          nSize = th.OutputSize;
          for(ctr = 0; (ctr < nSize) && (!_bError) && (!_bStopNow); ctr++) {
            WorkUnit wu = th.GetCompletedWork();
            // A true return from SaveCompletedWorkUnit counts as an error and ends the run.
            _bError = _bError || myDM.SaveCompletedWorkUnit(wu);
            bActionTaken = true;
          }
        }

        // All threads are complete: stop
        if(bCompleted) {
          break;
        }

        // If there was no work done in the loop, sleep a little
        if((!bActionTaken) && (!_bStopNow) && (!_bError)) {
          // Sleeps only when a pass neither launched nor saved anything, so a busy run cycles
          // without delay.
          Thread.Sleep(ProcessingParams.SleepPeriod);
        }
      }

      // If the thread is stopping *without* having completed: stop the controlled thread
      if(_bStopNow || _bError) {
        foreach(ProcessingThread th in _thProcessors) {
          if(th != null) {
            th.StopProcessing();
          }
        }
        foreach(ProcessingThread th in _thProcessors) {
          if(th != null) {
            th.WaitUntilThreadHasStopped();
          }
        }
      }

      myDM.Close();

      // Set last so anyone polling Finished sees the DataManager already closed.
      _bFinished = true;
    }

  }

}
