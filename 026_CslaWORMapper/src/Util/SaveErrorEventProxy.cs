using System;

namespace Csla.WORMapper.Util
{
	/// <summary>
	/// Lets the application decide what a list does when saving one of its items fails: throw,
	/// reload the item, or go on with what the user has.
	/// </summary>
	public static class SaveErrorEventProxy
	{
		public enum Action
		{
			Throw,
			Reload,
			CancelOperation,
			UseCurrentValues,
			ThrowException = Throw,
			Default = Throw,
			ReplaceItem = Reload
		}

		public class SaveErrorEventArgs : EventArgs
		{
			public SaveErrorEventArgs(object item, Exception saveException)
			{
				Item = item;
				SaveException = saveException;
				ExceptionAction = Action.Default;
			}

			public object Item { get; private set; }

			public Exception SaveException { get; private set; }

			public Action ExceptionAction { get; set; }
		}

		public delegate void SaveErrorHandler(object sender, SaveErrorEventArgs e);

		public static event SaveErrorHandler SaveErrorResult;

		public static bool HasEvents
		{
			get { return SaveErrorResult != null; }
		}

		public static void Invoke(object sender, SaveErrorEventArgs args)
		{
			SaveErrorHandler handler = SaveErrorResult;
			if (handler != null)
				handler(sender, args);
		}
	}
}
