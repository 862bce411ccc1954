/*
 * Reader stub that never raises a swipe, plus the swipe event args: the card and a Handled flag.
 */
using System;
using System.Timers;
using System.Windows.Forms;

namespace CCHandling
{
    public class TestCardSwipe : ICardSwipe
    {
        public event EventHandler<SwipeEventArgs> CardSwipe;

        public void Dispose()
        {
        }
    }

    public class SwipeEventArgs : EventArgs
    {
        public CardInfo Card { get; set; }
        public bool Handled { get; set; }
    }
}
