/*
 * Lets a derived service have configuration data set its properties. SetServiceBasedOnConfig asks
 * a shared configuration singleton for the settings matching this instance. For each configured
 * entry, it looks up a runtime property of the same name and assigns the converted value by
 * reflection. Reflection failures are logged and rethrown to the caller.
 */
using DraveRel;
using DraveRel.Core;
using DraveRel.Utilities;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Core.Base
{
	/// <summary>
	/// Derived services call SetServiceBasedOnConfig themselves, typically after construction.
	/// </summary>
	public class BaseService
	{
        /// <summary>
        /// Sets the values based on configuration.
        /// </summary>
        protected void SetServiceBasedOnConfig()
        {
            // The configuration framework picks the entries based on this object.
            ClassDetail myClassDetail = CountryBasedServiceConfigFramework.Instance().GetConfigScreenDetails(this);
            // A missing detail or property list leaves every property unchanged.
            if(myClassDetail != null && myClassDetail.Properties != null)
            {
                List<Property> properties = myClassDetail.Properties;
                foreach(Property property in properties)
                {
                    // The property list is fetched again for each configured entry.
                    PropertyInfo[] propertyInfos = GetProperties();

                    foreach (PropertyInfo propInfo in propertyInfos)
                    {
                        // Name matching is exact and case-sensitive. An entry with no matching
                        // property is skipped silently.
                        if (propInfo.Name.Equals(property.PropertyName))
                        {
                            // Only entries of type "bool" are applied. Other types still end the
                            // search through the break but set nothing.
                            if (property.Type == "bool")
                            {
                                // Convert.ToBoolean accepts "true"/"false" in any case. Other text
                                // throws a FormatException, which is not caught here and ends the
                                // loop.
                                SetValue(propInfo, Convert.ToBoolean(property.Value));
                            }

                            // Stops at the first property with a matching name.
                            break;
                        }
                    }
                }
               
                
            }
        }
        PropertyInfo[] GetProperties()
        {
            try
            {
                // GetRuntimeProperties works on the runtime type of the derived service, so
                // properties declared in subclasses are found as well.
                return (PropertyInfo[])GetType().GetRuntimeProperties();
            }
            catch (Exception exception)
            {
                Logger.Log("Rethrown Exception",
                           exception, AppLogLevel.Error);
                // Rethrows after logging, so the caller of SetServiceBasedOnConfig still sees the
                // failure.
                throw;
            }
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="propInfo">Property info.</param>
        /// <param name="parameterValue">Parameter value.</param>
        void SetValue(PropertyInfo propInfo, object parameterValue)
        {
            try
            {
                // Throws if the property has no setter or the value's type does not fit. The catch
                // logs the error and rethrows it.
                propInfo.SetValue(this, parameterValue);
            }
            catch (Exception exception)
            {
                Logger.Log("Rethrown Exception", exception, AppLogLevel.Error);

                throw;
            }
        }
	}
}	
