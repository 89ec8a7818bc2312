/*
 * Shows a message as a toast, in long or short form.
 */
namespace DraveRel.DependencyServiceInterfaces
{
	public interface IMessageToast
	{
		void LongAlert(string message);
		void ShortAlert(string message);
	}
}
