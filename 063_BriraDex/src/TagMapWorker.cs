/*
 * Declares one member, sendMapEvent, which ZMQWorker leaves empty.
 */
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace BriraDex
{
	public interface TagMapWorker
	{
		void sendMapEvent(TagMapItem item);
	}
}
