/*
 * Declares a KeyboardShowing event, with calls to start and stop listening for it.
 */
using System;

namespace Core.DependencyServices
{
	public interface IKeyboardNotifications
	{
		event EventHandler KeyboardShowing;
		void StartListening();
		void StopListening();
	}
}
