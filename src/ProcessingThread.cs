// SCAFFOLD: placeholder so the tree builds; replaced by the real class.
using System;
using System.Collections;
using System.Windows.Forms;

namespace MPMileage
{
    internal class ProcessingThread
    {
        internal ProcessingThread(ParameterModel pm, int index) { throw new NotImplementedException(); }
        internal void StartProcessing() { throw new NotImplementedException(); }
        internal bool Error { get { throw new NotImplementedException(); } }
        internal int InputSize { get { throw new NotImplementedException(); } }
        internal void AddWork(WorkUnit wu) { throw new NotImplementedException(); }
        internal void StopWhenCompleted() { throw new NotImplementedException(); }
        internal bool Finished { get { throw new NotImplementedException(); } }
        internal int OutputSize { get { throw new NotImplementedException(); } }
        internal WorkUnit GetCompletedWork() { throw new NotImplementedException(); }
        internal void StopProcessing() { throw new NotImplementedException(); }
        internal void WaitUntilThreadHasStopped() { throw new NotImplementedException(); }
    }
}
