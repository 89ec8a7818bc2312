/*
 * XAML markup extension that yields a ResourceDictionary whose contents follow the width band of
 * Element. ProvideValue returns the dictionary still empty and attaches a UIResponsiveHandler to
 * Element. On each resize, the OnSmall, OnMedium or OnLarge value for the matching band is
 * applied. A string value is loaded as a XAML resource path into the dictionary, and a
 * ResourceDictionary value is merged in. Relative paths are resolved against the embedded XAML
 * resource path of Element's type.
 */
using System;
using System.Reflection;
using System.Xml;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.Core.Extensions
{
    /// <summary>
    /// The element given as XAML content becomes Element.
    /// </summary>
    [ContentProperty("Element")]
    public class UIResponsiveHandlerExtension : IMarkupExtension<ResourceDictionary>
    {

        ResourceDictionary _responsiveDictionary = new ResourceDictionary();
        /// <summary>
        /// Captured in ProvideValue and reused on every later resize, so SetAndLoadSource can
        /// report the markup position of the extension.
        /// </summary>
        IXmlLineInfo lineInfo;

        public VisualElement Element
        {
            get;
            set;
        }

        public object OnSmall
        {
            get;
            set;
        }

        public object OnMedium
        {
            get;
            set;
        }

        public object OnLarge
        {
            get;
            set;
        }

        Type _rootObjectType
        {
            get
            {
                return Element.GetType();
            }
        }

        Assembly ThisAssembly
        {
            get
            {
                return Element.GetType().Assembly;
            }
        }


        public ResourceDictionary ProvideValue(IServiceProvider serviceProvider)
        {
            // Without an Element no handlers are registered, so the returned dictionary stays
            // empty.
            if (Element == null)
            {
                return _responsiveDictionary;
            }

            lineInfo = (serviceProvider.GetService(typeof(IXmlLineInfoProvider)) as IXmlLineInfoProvider)?.XmlLineInfo;
            UIResponsiveHandler responsiveHandler = new UIResponsiveHandler(Element);
            // The lambdas read OnSmall, OnMedium and OnLarge when a resize happens, not now, so a
            // later change to those properties applies on the next resize.
            responsiveHandler.On<Small>(() => { HandleSize(OnSmall); });
            responsiveHandler.On<Medium>(() => { HandleSize(OnMedium); });
            responsiveHandler.On<Large>(() => { HandleSize(OnLarge); });

            return _responsiveDictionary;
        }

        private void SetResourceToDictionary(string filePath)
        {
            var source = new Uri(filePath, UriKind.Relative);
            var rootTargetPath = GetPathForType(_rootObjectType);
            var resourcePath = GetResourcePath(source, rootTargetPath);
            _responsiveDictionary.SetAndLoadSource(source, resourcePath, ThisAssembly, lineInfo);
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ((IMarkupExtension<ResourceDictionary>)this).ProvideValue(serviceProvider);
        }

        string GetResourcePath(Uri uri, string rootTargetPath)
        {
            return (uri.OriginalString.StartsWith("/", StringComparison.Ordinal)
                ? new Uri("pack://" + uri.OriginalString, UriKind.Absolute)
                : new Uri("pack:///" + rootTargetPath + "/../" + uri.OriginalString, UriKind.Absolute)).AbsolutePath.Substring(1);
        }

        string GetPathForType(Type type)
        {
            // Scans the XamlResourceIdAttribute entries of the type's assembly for the one naming
            // this exact type, and returns null if none matches.
            foreach (var attribute in type.GetTypeInfo().Assembly.GetCustomAttributes<XamlResourceIdAttribute>())
            {
                if (attribute.Type == type)
                {
                    return attribute.Path;
                }
            }

            return null;
        }

        /// <summary>
        /// A string is treated as a resource path and a ResourceDictionary is merged. Any other
        /// value, including null, is ignored.
        /// </summary>
        void HandleSize(object OnSize)
        {
            if (OnSize is string)
            {
                SetResourceToDictionary((string)OnSize);
            }
            else
            {
                var dictionary = OnSize as ResourceDictionary;
                if (dictionary != null)
                {
                    _responsiveDictionary.MergedDictionaries.Add(dictionary);
                }
            }
        }
    }

}
