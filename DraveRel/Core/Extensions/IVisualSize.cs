/*
 * Contract with a single check reporting whether an implementation applies.
 */
namespace DraveRel.Core.Extensions
{
	public interface IVisualSize
	{
		bool IsApplicable();
	}
}
