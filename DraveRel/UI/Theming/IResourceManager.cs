using Xamarin.Forms;

namespace DraveRel.UI.Theming
{
	/// <summary>
	/// Common interface for Resource Dictionaries that have color and styling variations (e.g. highcontrast vs normal).
	/// Ideally all Theming should inherit from this interface for consistency. Must be public so that other assemblies can
	/// register their own resource dictionaries with our singleton.
	/// </summary>
	public interface IResourceManager
	{
		/// <summary>
		/// Allows derived types to expose an API to retrieve specific platform-dependent font names.
		/// </summary>
		/// <param name="resourceName">Name of the resource to retrieve</param>
		/// <returns>OnPlatform&lt;string&gt; instance that contains the platform-specific font names.</returns>
		OnPlatform<string> GetFont(string resourceName);

		/// <summary>
		/// Allows derived types to expose an API to retrieve specific colors.
		/// </summary>
		/// <param name="resourceName">Name of the color to retrieve</param>
		/// <returns>Color containing resource</returns>
		Color GetColor(string resourceName);
	}

}
