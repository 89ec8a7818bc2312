/*
 * Base view model that raises property-change notifications and fills bindable properties from
 * screen configuration. Configuration is looked up by view model or type name, and each control
 * entry is matched to a same-named property through reflection. Its value is converted by the
 * control's declared type and assigned. Country-based settings are applied before user-profile
 * settings, so profile values win for the same field. It also opens the device map toward a
 * location, starting from the profile address when one is known.
 */
using DraveRel.Candidate.Business;
using DraveRel.Candidate.Models;
using DraveRel.Core;
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Core.Base
{
    public abstract class BaseViewModel : DraveRel.Core.Base.BindableBase, System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties

        private bool loading;

        public static readonly IResourceManager Resource = ResourceManager.Instance;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The handler is copied to a local first so that an unsubscribe between the null check
            // and the call cannot leave a null delegate being invoked.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public INavigation Navigation { get; set; }

        #endregion

        internal virtual Task Initialize(params object[] args)
        {
            // Returns an already completed task, so callers that await it continue at once unless
            // a subclass overrides it.
            return Task.FromResult(0);
        }

        protected void SetObservableProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            // When the value is equal by the type's default comparer, nothing is assigned and no
            // notification is raised.
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            field = value;
            this.OnPropertyChanged(propertyName);
        }

        protected void SetUIBasedOnConfig()
        {
            var countryConfigDetails = CountryBasedUIConfigFramework.Instance().GetConfigScreenDetails(this);
            var userProfileDetails = UserProfileConfigFrameWork.Instance().GetConfigScreenDetails(this);
            // Order matters: the profile details are applied second, so they overwrite any field
            // the country details also set.
            UpdateScreenDetails(countryConfigDetails);

            UpdateScreenDetails(userProfileDetails);
        }

        protected void SetUIBasedOnConfig(Type vmType)
        {
            var countryConfigDetails = CountryBasedUIConfigFramework.Instance().GetConfigScreenDetails(vmType.Name);
            var userProfileDetails = UserProfileConfigFrameWork.Instance().GetConfigScreenDetails(vmType.Name);
            UpdateScreenDetails(countryConfigDetails);
            UpdateScreenDetails(userProfileDetails);
        }

        private void UpdateScreenDetails(ScreenDetail details)
        {
            if (details != null && details.Controls != null)
            {
                foreach (var control in details.Controls)
                {
                    // Properties are read again for every control, and only the first property
                    // whose name matches exactly gets the value.
                    var propertyList = GetProperties();
                    foreach (var prop in propertyList)
                    {
                        if (prop.Name.Equals(control.FieldName))
                        {
                            // Type names outside these four leave the property unchanged. For
                            // example, a "bool" entry with value "true" is converted to true
                            // before assignment.
                            switch (control.Type)
                            {
                                case "bool":
                                    SetValue(prop, Convert.ToBoolean(control.Value));
                                    break;
                                case "string":
                                    SetValue(prop, control.Value);
                                    break;
                                case "int":
                                    SetValue(prop, Convert.ToInt32(control.Value));
                                    break;
                                case "ConfigString":
                                    SetValue(prop, control.Value);
                                    break;
                            }

                            break;
                        }
                    }
                }
            }
        }

        private PropertyInfo[] GetProperties()
        {
            try
            {
                return (PropertyInfo[])GetType().GetRuntimeProperties();
            }
            catch (Exception ex)
            {
                Logger.Log("Rethrown Exception", ex);
                throw ex;
            }
        }

        private void SetValue(PropertyInfo propInfo, object parameterValue)
        {
            try { propInfo.SetValue(this, parameterValue); }
            catch (Exception ex)
            {
                Logger.Log("Rethrown Exception", ex);
                throw ex;
            }
        }

        protected void OpenDeviceMap(double lattitude, double longitude, string mapLocationUrl, string mapAddressUrl)
        {
            // Invariant culture keeps the decimal point a dot in every locale. For example, 12.5
            // and -3.25 become "12.5,-3.25" rather than "12,5,-3,25", which would break the
            // comma-separated pair.
            var destinationUrl = string.Format("{0}{1},{2}", mapLocationUrl, lattitude.ToString(CultureInfo.InvariantCulture),
                longitude.ToString(CultureInfo.InvariantCulture));

            FormattedAddress address_candidate;
            try
            {
                address_candidate = ProfileService.Instance().ProfileDetails?.FormattedAddress;
            }
            catch (Exception e)
            {
                address_candidate = null;
                // A failure while reading the profile is logged, and the map falls back to the
                // plain location URL.
                DraveRel.Core.Logger.Log("ShiftInminent Tile - OpenDeviceMap", e, AppLogLevel.Error, ErrorInducedIn.Dashboard);
            }

            // Both stored coordinates must be non-empty to use the directions form.
            if (address_candidate != null 
                && address_candidate.Latitude.Length > 0 
                && address_candidate.Longitude.Length > 0)
            {
                // The profile coordinates are inserted as stored strings to form the starting
                // point. The target location follows "&daddr=".
                destinationUrl = string.Format("{0}{1},{2}&daddr={3},{4}", mapAddressUrl, address_candidate.Latitude, address_candidate.Longitude, lattitude.ToString(CultureInfo.InvariantCulture), longitude.ToString(CultureInfo.InvariantCulture));
            }

            Device.OpenUri(new Uri(destinationUrl));
        }

        #region Constructors

        protected BaseViewModel()
        {
        }
        

        #endregion

        public bool Loading
        {
            get { return loading; }
            set
            {
                loading = value;
                // Unlike SetObservableProperty, this setter raises a notification on every
                // assignment, even when the value is unchanged.
                OnPropertyChanged("Loading");
            }
        }
	}

}
