/*
 * Requires an image to be present, either as a Xamarin.Forms Image with a non-empty source or as
 * any non-null MediaFile from the media plugin; when built from a message, failures carry the code
 * "NullObject".
 */
using DraveRel.Validation.Interfaces;
using Plugin.Media.Abstractions;

namespace DraveRel.Validation.ValidationRules
{
    public class ImageHasSourceValidationRule : IValidationRule<Xamarin.Forms.Image>, IValidationRule<MediaFile>
    {
        public ErrorDescription ErrorDescription { get; }


        public ImageHasSourceValidationRule(
            string errorMessage)
            : this(new ErrorDescription(errorMessage, "NullObject"))
        { }

        public ImageHasSourceValidationRule(
            ErrorDescription errorDescription)
        {
            this.ErrorDescription = errorDescription;
        }


        public ValidationResult Validate(Xamarin.Forms.Image valueToValidate)
        {
            if(valueToValidate == null)
            {
                return new ValidationResult(ErrorDescription);
            }

            // A non-null Image still fails when its ImageSource reports IsEmpty.
            return !valueToValidate.Source.IsEmpty ?
                new ValidationResult() : new ValidationResult(ErrorDescription);
                
        }

        public ValidationResult Validate(MediaFile valueToValidate)
        {
            // Only presence is tested; the file's contents and path are not examined.
            return (valueToValidate != null) ? new ValidationResult() : new ValidationResult(ErrorDescription);
        }
    }
}
