/*
 * Declares queries that return the device model and IP address as strings.
 */
namespace Core.DependencyServices
{
	public interface IDeviceModelInfo
	{
		string GetDeviceModel();
		string GetIPAddress();
	}
}
