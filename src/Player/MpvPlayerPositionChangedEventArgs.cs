/*
 * Event data carrying a playback position, fixed at construction because the setter is private.
 */
using System;

namespace libmpv.Player
{
    public class MpvPlayerPositionChangedEventArgs : EventArgs
    {
        public double NewPosition { get; private set; }
        public MpvPlayerPositionChangedEventArgs(double newPosition) 
        {
            this.NewPosition = newPosition;
        }
    }
}
