/*
 * Holds one row of the country picker: the localized and unlocalized country names, the country
 * code and separator visibility, plus a selection flag and a text color that notify bindings when
 * they change.
 */
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using Xamarin.Forms;

namespace DraveRel.Candidate.UI.Profile.ViewModels
{
    public class CountryNames : BaseViewModel
    {
        Color textColor =Resource.GetColor("bali-hai");
        public string CountryName { get; set; }
        public string NonLocalizedCountryName { get; set; }
        public bool IsSeparatorVisible { get; set; }
        public Color TextColor
        {
            get
            {
                return textColor;
            }
            set
            {
                if(textColor != value)
                {
                    textColor = value;
                    OnPropertyChanged("TextColor");
                }
            }
        }

        bool selected;
        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                // Unlike TextColor, Selected raises its notification on every assignment, even
                // when the value is unchanged.
                selected = value;
                OnPropertyChanged("Selected");
            }
        }

        public string Code { get; set; }

        public CountryNames(string countrycode, string countryName, string nonLocalizedCountryName)
        {
            this.CountryName = countryName;
            this.Code = countrycode;
            this.Selected = false;
            // The constructor replaces the color read from the "bali-hai" resource at field
            // initialization with a fixed hex color; since the setter only notifies on a change,
            // TextColor is raised only when the two colors differ.
            this.TextColor = Color.FromHex("#748189");
            NonLocalizedCountryName = nonLocalizedCountryName;
        }
    }
}
