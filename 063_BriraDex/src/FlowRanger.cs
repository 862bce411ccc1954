/*
 * Turns raw tag reads into direction events (In/Out) per reader and tag EPC. HandleTags queues
 * each read under its registered reader, and a single background thread processes those queues
 * under one mutex. A read is handled once its window has expired: reads of the same EPC are
 * grouped and voted into In, Out or Undetermined. The vote goes into a per-EPC EventStream, which
 * filters short spikes and reports confirmed changes of value. Each change becomes a
 * JSONDirectionTag, which the worker thread delivers outside the lock to the static
 * DirectionTagEvent and to the reader's own callback.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NLog;

namespace BriraDex
{
    public class FlowRanger
    {
        public delegate void DirectionTagHandler(JSONDirectionTag directionTag);

        public static event DirectionTagHandler DirectionTagEvent;


        /// <summary>
        /// Created on first use of the class, which also starts the worker thread in the private
        /// constructor.
        /// </summary>
        private static readonly FlowRanger Instance = new FlowRanger();

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();


        /// <summary>
        /// Guards the state dictionary and everything ReaderState holds that is reached from both
        /// callers and the worker thread.
        /// </summary>
        private readonly object mutex = new object();

        private readonly Thread thread;
        private readonly Dictionary<long, ReaderState> state = new Dictionary<long, ReaderState>();


        private FlowRanger()
        {
            thread = new Thread(ThreadMain)
            {
                IsBackground = true
            };
            thread.Start();
        }


        /// <summary>
        /// Returns the ReaderState as an opaque handle; callers pass the same object back to
        /// RemoveReader.
        /// </summary>
        public static object AddReader(long readerId, LocationSettings settings,
            DirectionTagHandler callback = null)
        {
            return Instance.Add(readerId, settings, callback);
        }


        public static void RemoveReader(object readerState)
        {
            Instance.Remove((ReaderState)readerState);
        }


        public static void HandleTags(long readerId, IEnumerable<TalvemexWireTag> tags)
        {
            foreach (var tag in tags)
            {
                Instance.StoreTag(readerId, tag);
            }
        }


        public static bool Idle => Instance.IsIdle();


        private ReaderState Add(long readerId, LocationSettings settings, DirectionTagHandler callback)
        {
            lock (mutex)
            {
                var readerState = new ReaderState(readerId, settings, callback);
                // Registering the same readerId again replaces the earlier state, discarding its
                // queued tags and event streams.
                state[readerId] = readerState;
                return readerState;
            }
        }


        private void Remove(ReaderState readerState)
        {
            lock (mutex)
            {
                // Removes the entry only if it is still this exact instance, so an old handle
                // cannot remove a state that a later AddReader installed for the same id.
                if (state.TryGetValue(readerState.ReaderId, out var value)
                    && value == readerState)
                {
                    state.Remove(readerState.ReaderId);
                }
            }
        }


        private void StoreTag(long readerId, TalvemexWireTag tag)
        {
            lock (mutex)
            {
                // Reads for a reader that is not registered are dropped.
                if (state.TryGetValue(readerId, out var value))
                {
                    value.StoreTag(tag);
                }
            }
        }


        private bool IsIdle()
        {
            lock (mutex)
            {
                // Returns true when no reader has queued raw tags or undelivered direction tags,
                // and also when no reader is registered. Events still held in EventStreams are not
                // counted.
                return state.Values.All(readerState => readerState.NextTag == null
                                                       && readerState.NextDirectionTag == null);
            }
        }


        private void ThreadMain()
        {
            while (true)
            {
                try
                {
                    // Exceptions are logged and the loop continues, so one failing pass or handler
                    // does not stop the worker thread.
                    Run();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Error while processing direction tags");
                }
            }
        }


        private void Run()
        {
            var now = DateTime.UtcNow;
            // Caps the sleep at 500 ms even when every reader reports TimeSpan.MaxValue, so
            // readers and tags added meanwhile are picked up within that time.
            var waitTime = new TimeSpan(0, 0, 0, 0, 500);
            var r = new List<ReaderState>();
            lock (mutex)
            {
                foreach (var readerState in state.Values)
                {
                    var w = readerState.Process(now);
                    if (w < waitTime)
                    {
                        waitTime = w;
                    }

                    // Readers are copied so that handlers run outside the lock and can call
                    // AddReader or RemoveReader without blocking on the mutex.
                    r.Add(readerState);
                }
            }

            foreach (var readerState in r)
            {
                for (;;)
                {
                    // Popping outside the lock works because direction tags are only added by
                    // Process, which also runs on this worker thread.
                    var directionTag = readerState.PopDirectionTag();
                    if (directionTag == null)
                    {
                        break;
                    }

                    DirectionTagEvent?.Invoke(directionTag);
                    readerState.Callback?.Invoke(directionTag);
                }
            }

            // A zero wait means something is already due, so the loop runs again at once.
            if (waitTime.TotalMilliseconds > 0)
            {
                Thread.Sleep(waitTime);
            }
        }


        private class ReaderState
        {
            private readonly long readerId;

            private readonly DirectionTagHandler callback;

            private readonly LinkedList<UnprocessedTag> tags = new LinkedList<UnprocessedTag>();
            private readonly Dictionary<string, EventStream> eventStreams = new Dictionary<string, EventStream>();
            private readonly List<JSONDirectionTag> directionTags = new List<JSONDirectionTag>();

            public ReaderState(long readerId, LocationSettings settings, DirectionTagHandler callback)
            {
                this.readerId = readerId;
                this.callback = callback;
                // With null settings, the defaults of 2000, 2500 and 300000 ms are kept.
                if (settings != null)
                {
                    WindowSizeMs = settings.WindowSize;
                    AntiSpikeTimeMs = settings.AntiSpikeTime;
                    MaxReadGapMs = settings.MaxReadGap;
                }
            }

            public int WindowSizeMs { get; } = 2000;
            public int AntiSpikeTimeMs { get; } = 2500;
            public int MaxReadGapMs { get; } = 300000;

            public UnprocessedTag NextTag => tags.FirstOrDefault();
            public JSONDirectionTag NextDirectionTag => directionTags.FirstOrDefault();

            public long ReaderId => readerId;

            public DirectionTagHandler Callback => callback;


            public void StoreTag(TalvemexWireTag tag)
            {
                var unprocessedTag = new UnprocessedTag(tag, WindowSizeMs);
                tags.AddLast(unprocessedTag);
            }


            /// <summary>
            /// Handles due raw tags in arrival order and returns how long to wait until the next
            /// tag or event stream needs attention. Processing stops at the first tag not yet due,
            /// even if later tags are already due.
            /// </summary>
            public TimeSpan Process(DateTime now)
            {
                var waitTime = TimeSpan.MaxValue;
                for (;;)
                {
                    var tag = tags.FirstOrDefault();
                    if (tag == null)
                    {
                        break;
                    }

                    if (tag.ProcessTime > now)
                    {
                        waitTime = tag.ProcessTime - now;
                        break;
                    }

                    // Each call removes exactly one tag from the front, so this loop always ends.
                    ProcessFirstTag();
                }

                foreach (var eventStream in eventStreams.Values)
                {
                    var w = eventStream.Process(now);
                    if (w < waitTime)
                    {
                        waitTime = w;
                    }
                }

                return waitTime;
            }


            public JSONDirectionTag PopDirectionTag()
            {
                var directionTag = directionTags.FirstOrDefault();
                if (directionTag != null)
                {
                    directionTags.RemoveAt(0);
                }

                return directionTag;
            }


            /// <summary>
            /// Groups the head read with later queued reads of the same EPC whose getMsCtr
            /// difference from the head lies in [-10000, WindowSizeMs). For example, with a head at
            /// 1000 and a 2000 window, a read at 2500 joins, while a read at 3000 ends the scan.
            /// Only the head is removed, so grouped reads stay queued and later start groups of
            /// their own.
            /// </summary>
            private void ProcessFirstTag()
            {
                var unprocessedTags = new List<UnprocessedTag>();
                unprocessedTags.Add(tags.First());
                tags.RemoveFirst();
                foreach (var unprocessedTag in tags)
                {
                    if (unprocessedTag.Tag.getEPC != unprocessedTags[0].Tag.getEPC)
                    {
                        continue;
                    }

                    var dt = unprocessedTag.Tag.getMsCtr - unprocessedTags[0].Tag.getMsCtr;
                    if (dt >= WindowSizeMs)
                    {
                        break;
                    }

                    if (dt < -10 * 1000)
                    {
                        break;
                    }

                    unprocessedTags.Add(unprocessedTag);
                }

                // Reads with getRxSwitchState of 16 or more count as In and the rest as Out. For
                // example, 3 In against 2 Out gives In, and a 2–2 tie gives Undetermined.
                var inCount = unprocessedTags.Count(x => x.Tag.getRxSwitchState >= 16);
                var outCount = unprocessedTags.Count - inCount;
                var eventValue = EventStream.EventValue.Undetermined;
                if (inCount > outCount)
                {
                    eventValue = EventStream.EventValue.In;
                }
                else if (outCount > inCount)
                {
                    eventValue = EventStream.EventValue.Out;
                }

                // The event takes the head's ProcessTime, so the anti-spike delay in EventStream
                // counts from when the window closed.
                var @event = new EventStream.Event(eventValue, unprocessedTags[0].ProcessTime, unprocessedTags[0].Tag);

                var epc = unprocessedTags[0].Tag.getEPC;
                // One EventStream is created lazily for each EPC, and the streams are kept for as
                // long as this ReaderState exists.
                if (!eventStreams.ContainsKey(epc))
                {
                    var eventStream =
                        new EventStream(EventTransitionEvent, AntiSpikeTimeMs, MaxReadGapMs);
                    eventStreams.Add(epc, eventStream);
                }

                eventStreams[epc].Add(@event);
            }


            private void EventTransitionEvent(TalvemexWireTag tag, EventStream.EventValue from, EventStream.EventValue to)
            {
                var directionTag = new JSONDirectionTag
                {
                    Timestamp = tag.getTimeStamp(),
                    ReaderID = readerId,
                    EPC = tag.getEPC,
                    Location = to == EventStream.EventValue.In ? 1 : 2
                };

                directionTags.Add(directionTag);
            }


            public class UnprocessedTag
            {
                public UnprocessedTag(TalvemexWireTag tag, int windowsSizeMs)
                {
                    Tag = tag;
                    // A read becomes due WindowSizeMs after it was received. For example, a read
                    // received at 12:00:00.000 with a 2000 ms window is handled at 12:00:02.000 or
                    // later.
                    ProcessTime = tag.received_time.AddMilliseconds(windowsSizeMs);
                }

                public TalvemexWireTag Tag { get; }
                public DateTime ProcessTime { get; }
            }
        }


        private class EventStream
        {
            private readonly int antiSpikeTimeMs;
            private readonly int maxReadGapMs;

            private readonly LinkedList<Event> events = new LinkedList<Event>();


            public EventStream(EventTransitionHandler handler, int antiSpikeTimeMs, int maxReadGapMs)
            {
                EventTransitionEvent += handler;
                this.antiSpikeTimeMs = antiSpikeTimeMs;
                this.maxReadGapMs = maxReadGapMs;
            }


            public void Add(Event e)
            {
                events.AddLast(e);
            }


            /// <summary>
            /// Compares the first two events and reduces the list until a transition is confirmed
            /// or more time or data is needed. Gaps between tag timestamps above maxReadGapMs drop
            /// the older event. Undetermined events and repeats of the same value collapse. A
            /// change of value is judged only after second.ProcessTime + antiSpikeTimeMs has
            /// passed.
            /// </summary>
            public TimeSpan Process(DateTime now)
            {
                while (events.Count >= 2)
                {
                    var first = events.ElementAt(0);
                    var second = events.ElementAt(1);
                    if (second.Tag.getTimeStamp() - first.Tag.getTimeStamp() > maxReadGapMs)
                    {
                        events.RemoveFirst();
                        continue;
                    }

                    if (first.EventValue == EventValue.Undetermined)
                    {
                        //Undetermined first event can be safely removed.
                        events.RemoveFirst();
                        continue;
                    }

                    if (second.EventValue == EventValue.Undetermined)
                    {
                        //Undetermined event is just a spike we can remove after/during it.
                        events.Remove(second);
                        continue;
                    }

                    if (first.EventValue == second.EventValue)
                    {
                        //We need one event with that value, so remove the first one.
                        events.RemoveFirst();
                        continue;
                    }

                    var processTime = second.ProcessTime.AddMilliseconds(antiSpikeTimeMs);
                    var antiSpikeWaitTimeMs = processTime - now;
                    if (antiSpikeWaitTimeMs.TotalMilliseconds > 0)
                    {
                        // The remaining anti-spike time goes back to Run, so the worker thread
                        // wakes when this pair can be decided.
                        return antiSpikeWaitTimeMs;
                    }

                    // Collects the run that starts at second and holds events of second's value or
                    // Undetermined. The run ends at the first opposite value, or at a gap above
                    // maxReadGapMs, and that ending event becomes breakingEvent.
                    var skippedEvents = new LinkedList<Event>();
                    Event breakingEvent = null;
                    foreach (var e in events.Skip(1))
                    {
                        if (e.EventValue != second.EventValue
                            && e.EventValue != EventValue.Undetermined)
                        {
                            breakingEvent = e;
                            break;
                        }

                        if (skippedEvents.Count > 0
                            && e.Tag.getTimeStamp() - skippedEvents.Last.Value.Tag.getTimeStamp() > maxReadGapMs)
                        {
                            breakingEvent = e;
                            break;
                        }

                        skippedEvents.AddLast(e);
                    }

                    if (skippedEvents.Count < 2)
                    {
                        if (breakingEvent == null)
                        {
                            // A one-event run with nothing after it can't be judged yet, so
                            // processing waits for more events.
                            break;
                        }

                        // Remove spikes and check again.
                        for (var i = 0; i < skippedEvents.Count; ++i)
                        {
                            // Because the run starts at index 1 and is contiguous, removing index
                            // 1 Count times removes exactly the run.
                            var spike = events.ElementAt(1);
                            events.Remove(spike);
                        }
                    }
                    else if (breakingEvent != null
                             && breakingEvent.Tag.getTimeStamp() - skippedEvents.First.Value.Tag.getTimeStamp()
                             < antiSpikeTimeMs)
                    {
                        // Remove spikes and check again.
                        for (var i = 0; i < skippedEvents.Count; ++i)
                        {
                            var spike = events.ElementAt(1);
                            events.Remove(spike);
                        }
                    }
                    else
                    {
                        // The transition is reported with the tag of the run's first event;
                        // dropping first makes second the new baseline for the next comparison.
                        EventTransitionEvent?.Invoke(skippedEvents.First.Value.Tag, first.EventValue, second.EventValue);
                        events.RemoveFirst();
                    }
                }

                // Returned when no anti-spike wait is pending; Run caps the sleep at 500 ms in
                // this case.
                return TimeSpan.MaxValue;
            }


            public enum EventValue
            {
                In = 0,
                Out = 1,
                Undetermined = 2
            }


            public delegate void EventTransitionHandler(TalvemexWireTag tag, EventValue from, EventValue to);

            public event EventTransitionHandler EventTransitionEvent;


            public class Event
            {
                public Event(EventValue eventValue, DateTime processTime, TalvemexWireTag tag)
                {
                    Tag = tag;
                    ProcessTime = processTime;
                    EventValue = eventValue;
                }

                public EventValue EventValue { get; }
                public DateTime ProcessTime { get; }

                public TalvemexWireTag Tag { get; }
            }
        }
    }
}
