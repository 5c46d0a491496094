/*
 * Event data holding one read-only flag, set once in the constructor, that says whether a long
 * process is active.
 */
using System;

namespace AldeLio.Controls
{
    public class LongProcessChangedEventArgs : EventArgs
    {
        public LongProcessChangedEventArgs(bool longProcessActive)
        {
            LongProcessActive = longProcessActive;
        }

        public bool LongProcessActive { get; }
    }
}
