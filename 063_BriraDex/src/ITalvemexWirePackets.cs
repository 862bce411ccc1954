 
/*
 * Declares one member, GetBytes, returning contents as a byte array.
 */
namespace BriraDex
{
	interface ITalvemexWirePackets {
		byte[] GetBytes();
	}
}
