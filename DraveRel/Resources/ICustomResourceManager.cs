/*
 * Looks up a string resource or an object resource by key.
 */
namespace DraveRel.Resources
{
    public interface ICustomResourceManager
    {
        string GetString(string key);

        object GetResource(string key);
    }
}
