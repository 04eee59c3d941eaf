/*
 * Adds itself to the Trace listeners when constructed, appends each message to a buffer read
 * through Text, and removes itself on dispose.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace Selvano.Tests
{
    /// <summary>Collects what the code under test writes to System.Diagnostics.Trace.</summary>
    public sealed class TraceCapture : TraceListener
    {
        private readonly StringBuilder text = new StringBuilder();

        public TraceCapture()
        {
            Trace.Listeners.Add(this);
        }

        public string Text
        {
            get { lock (text) { return text.ToString(); } }
        }

        public override void Write(string message)
        {
            // Appends and reads lock the same builder, so writes from several threads don't
            // interleave.
            lock (text) { text.Append(message); }
        }

        public override void WriteLine(string message)
        {
            Write(message + Environment.NewLine);
        }

        protected override void Dispose(bool disposing)
        {
            // Without removal, the global listener list would keep this instance and its buffer
            // alive.
            Trace.Listeners.Remove(this);
            base.Dispose(disposing);
        }
    }
}
