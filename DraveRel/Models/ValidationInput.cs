/*
 * One validation error: the field it refers to and its message.
 */
namespace DraveRel.Models
{
    public class ValidationInput
    {
        public string field { get; set; }
        public string message { get; set; }
    }
}
