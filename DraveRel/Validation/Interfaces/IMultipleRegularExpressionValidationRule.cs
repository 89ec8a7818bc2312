/*
 * String validation rule carrying a list of regular expressions instead of one.
 */
using System.Collections.Generic;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation.Interfaces
{

	public interface IMultipleRegularExpressionValidationRule : IValidationRule<string>
{
		IList<string> RegularExpressions { get; }
	}
}
