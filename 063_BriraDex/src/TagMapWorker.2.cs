/*
 * Receives tag map events; ZMQWorker implements it alongside DataWorker.
 */
namespace BriraDex
{
    public interface TagMapWorker
    {
        void sendMapEvent(TagMapItem item);
    }
}
