/*
 * Empty base class for request objects; its constructor does nothing.
 */
namespace Core.Base
{
    public class BaseRequest
    {
        public BaseRequest()
        {

        }
    }
}
