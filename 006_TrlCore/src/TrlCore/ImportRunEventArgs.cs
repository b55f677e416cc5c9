/*
 * Carries an import run's ids, line counts and processing start and end times to event handlers;
 * unset dates stay DateTime.MinValue.
 */
using System;

namespace TrlCore
{
    public class ImportRunEventArgs : EventArgs
    {
        public int ImportJobId; 
        public int ImportRunId;

        public int LinesInRun;
        public int LinesImported;
        public int LinesRejected;
        public DateTime DateProcessingStarted;
        public DateTime DateProcessingCompleted;
    }
}
