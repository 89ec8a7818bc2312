/*
 * String validation rule that exposes one regular expression through a read-only property.
 */
namespace DraveRel.Validation.Interfaces
{
	#region IRegularExpressionValidationRule

	public interface IRegularExpressionValidationRule : IValidationRule<string>
	{
        #region Properties

        string RegularExpression { get; }

        #endregion
	}

	#endregion
}
