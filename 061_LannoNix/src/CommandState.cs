/*
 * Enumerates the states a command can be in, including several outcomes.
 */
namespace LannoNix
{
	public enum CommandState {
		Spinning,
		Open,
		Closed,
		Waiting,
		Done,
		Unsuccessful,
		UserCancelled,
		ExcludedByError
	}
}
