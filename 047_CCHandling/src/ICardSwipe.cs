/*
 * Card reader that raises CardSwipe for each swipe and is released through Dispose.
 */
using System;

namespace CCHandling
{
    public interface ICardSwipe : IDisposable
    {
        event EventHandler<SwipeEventArgs> CardSwipe;
    }
}
